using System.Collections.Generic;
using System.Linq;
using BattleManager;
using Hope.Common.Code;
using UnityEngine;
using Xunit;
using static Hope.Common.Code.BattleClientBehaviorTypeCode;
using static Hope.Common.Code.BattleUnitId;

public class BattleViewTests : Scene
{
    private readonly 赏金三国战斗视图 _view;

    /// <summary>
    /// The slot transforms must exist before OnShowStart, since the drawing checks below read
    /// positions and scales from them.
    /// </summary>
    public BattleViewTests()
    {
        _view = View<赏金三国战斗视图>();
        foreach (var slot in _view.VmList)
        {
            slot.RectTransform = (RectTransform)Object(slot.Id.ToString(), typeof(RectTransform)).transform;
            slot.CenterRectTransform = (RectTransform)Object(slot.Id + " center", typeof(RectTransform)).transform;
            // x is the slot id's numeric value and y is 1. The asserts below therefore expect x 0
            // for B_F_1, 1 for B_B_1 and 6 for R_B_3.
            slot.CenterRectTransform.position = new Vector3((int)slot.Id, 1, 0);
        }

        _view.OnShowStart();
    }

    [Fact]
    public void Showing_asks_for_the_prepare_info_and_its_reply_fills_the_header()
    {
        Prepare(7);

        // The only operation expected is the one that showing sends, so the prepare reply itself
        // sends nothing.
        Assert.Equal(new[] { "获取洪荒战斗准备信息()" }, Operations);
        Assert.Equal(((short)7, "饕餮", 30, "洪荒第一关", true, true),
            (_view.MasterId, _view.怪物名字, _view.怪物等级, _view.副本名字, _view.连续战斗中, _view.挑战));
    }

    [Fact]
    public void Each_command_button_sends_its_operation_with_the_master_id()
    {
        Prepare(7);
        foreach (var button in new[] { _view.开始战斗按钮, _view.停止战斗按钮, _view.广告按钮, _view.签到按钮, _view.扫荡按钮 })
        {
            button.Execute();
        }

        // Skip(1) drops the prepare request sent by OnShowStart. Each button is then expected to
        // send one operation carrying the master id 7 from the prepare reply.
        Assert.Equal(new[] { "洪荒_创建战斗(7)", "洪荒_连续战斗掷骰子(7)", "洪荒_广告(7)", "洪荒_签到(7)", "洪荒_扫荡副本(7)" }, Operations.Skip(1));
    }

    [Fact]
    public void The_mute_button_flips_mute_and_sets_the_explosion_audio_to_its_opposite()
    {
        var manager = Object("explosions", typeof(ExplosionManager));
        // Mute starts on. EnableAudio is expected to be the opposite of mute after every press.
        Assert.True(_view.静音);

        _view.切换静音按钮.Execute();
        Assert.Equal((false, true), (_view.静音, ExplosionManager.Instance.EnableAudio));
        _view.切换静音按钮.Execute();
        Assert.Equal((true, false), (_view.静音, ExplosionManager.Instance.EnableAudio));

        // With the manager destroyed, the button is still expected to flip mute and not to fail.
        UnityEngine.Object.Destroy(manager);
        _view.切换静音按钮.Execute();
        Assert.False(_view.静音);
    }

    [Fact]
    public void BattleStart_fills_the_slots_of_its_units_hides_the_others_and_resets_the_round()
    {
        // The round is moved to 3 first, so the check that BattleStart resets it to 0 means
        // something.
        Fight(FightEventCode.RoundStage, ParameterCode.Round, (short)3);
        Start(Unit(B_F_1, 30, 120), Unit(B_B_2, 50));

        var slot = Slot(B_F_1);
        // Unit gives level 5 and key 5 the value 4, so the sprite is expected as ModelTypeId 4's
        // name. The hp bar is hp over max, 30 / 120 = 0.25.
        Assert.Equal(("饕餮", 30, 120, 5, 0.25f, ((ModelTypeId)4).ToString(), true),
            (slot.UnitName, slot.Hp, slot.HpMax, slot.Level, slot.HpBar, slot.Sprite, slot.IsReady));
        Assert.Equal(new[] { B_F_1, B_B_2 }, Shown());
        Assert.Equal(0, _view.回合);

        // A BattleUnits event replaces the shown set instead of adding to it: only R_B_3 stays
        // shown.
        Fight(FightEventCode.BattleUnits, ParameterCode.BattleUnits, new List<object> { Unit(R_B_3, 80) });
        Assert.Equal(new[] { R_B_3 }, Shown());
    }

    [Fact]
    public void RoundStage_moves_the_round_forward_and_never_back()
    {
        Fight(FightEventCode.RoundStage, ParameterCode.Round, (short)2);
        // A lower round number is ignored. An input stage event is only expected to be logged.
        Fight(FightEventCode.RoundStage, ParameterCode.Round, (short)1);
        Assert.Equal(2, _view.回合);

        Fight(FightEventCode.InputStage, ParameterCode.Stage, (byte)0);
        Assert.Contains("输入状态变更", Log);
    }

    [Fact]
    public void BattleEnd_hides_every_unit()
    {
        Start(Unit(B_F_1, 100), Unit(R_B_3, 100));
        Fight(FightEventCode.BattleEnd, ParameterCode.IsEnable, true);
        Assert.Empty(Shown());
    }

    [Fact]
    public void A_static_record_sets_hp_and_rebuilds_the_buffs_in_their_fixed_order()
    {
        Start(Unit(B_F_1, 100));
        // The untyped record goes first and the typed static one second. Each frame replays one
        // record, and the two Frame calls check them in turn.
        Video(false,
            Record(null, B_F_1, BattleParameterCode.Hp, 80, BattleParameterCode.Buffs, Buffs(BuffType.破防, BuffType.流血, BuffType.眩晕, (BuffType)9),
                ParameterCode.ShowType, (byte)BattleShowTypeCode.暴击),
            Record(静态动作, B_F_1, BattleParameterCode.Hp, 100, BattleParameterCode.Buffs, Buffs(BuffType.流血)));

        PlayerLoop.Frame();
        // From 100 to 80 gives the bar 80 / 100 = 0.8 and a blood number of -20.
        Assert.Equal((80, 0.8f), (Slot(B_F_1).Hp, Slot(B_F_1).HpBar));
        // The unknown buff type 9 is expected to drop out, and the names follow a fixed order, not
        // the order given. 眩晕 is shown as "晕眩".
        Assert.Equal(new[] { "晕眩", "流血", "破防" }, Slot(B_F_1).Buffs.Select(b => b.BuffName));
        Assert.Contains("number Blood Text \"-20\" on B_F_1", Log);
        Assert.Contains("number 特殊攻击 \"暴击\" on B_F_1", Log);

        PlayerLoop.Frame();
        Assert.Equal(100, Slot(B_F_1).Hp);
        Assert.Equal(new[] { "流血" }, Slot(B_F_1).Buffs.Select(b => b.BuffName));
        // Going back from 80 to 100 is shown as a heal number of +20.
        Assert.Contains("number 加血 \"+20\" on B_F_1", Log);
    }

    [Fact]
    public void A_melee_record_pulses_the_attacker_and_labels_it()
    {
        Start(Unit(R_B_3, 100), Unit(B_F_1, 100));
        Video(false, Record(近战攻击, R_B_3, BattleParameterCode.Target, (byte)B_F_1));

        // Over 20 frames the attacker's scale is expected to peak at 1.2 and end at 1, with the
        // skill label on its centre.
        var scales = Frames(20, () => Slot(R_B_3).RectTransform.localScale.x);
        Assert.Equal(1.2f, scales.Max(), 3);
        Assert.Equal(1f, scales.Last(), 3);
        Assert.Contains("number 技能名字 \"物理攻击\" on R_B_3 center", Log);
    }

    [Fact]
    public void A_hit_record_changes_hp_and_buffs_shakes_the_unit_and_shows_its_type_and_explosion()
    {
        Start(Unit(B_F_1, 100));
        Video(false, Record(被攻击动作, B_F_1, BattleParameterCode.Hp, 60, BattleParameterCode.Buffs, Buffs(BuffType.流血),
            ParameterCode.ShowType, (byte)BattleShowTypeCode.暴击, ParameterCode.ExplosionType, (byte)3));

        // The shake moves x away from the start and is expected to end back at 0 within 30 frames.
        // Hp goes from 100 to 60, which gives -40 and a bar of 0.6.
        var positions = Frames(30, () => Slot(B_F_1).RectTransform.position.x);
        Assert.Equal((60, 0.6f), (Slot(B_F_1).Hp, Slot(B_F_1).HpBar));
        Assert.Equal(new[] { "流血" }, Slot(B_F_1).Buffs.Select(b => b.BuffName));
        Assert.Contains(positions, x => x != 0);
        Assert.Equal(0, positions.Last());
        Assert.Contains("number Blood Text \"-40\" on B_F_1", Log);
        Assert.Contains("number 特殊攻击 \"暴击\" on B_F_1 center", Log);
        // The explosion is drawn at B_F_1's centre, which the constructor put at (0, 1, 0).
        Assert.Contains("explosion 3 at (0.0, 1.0, 0.0)", Log);
    }

    [Fact]
    public void A_group_effect_names_the_skill_and_draws_one_lightning_a_target()
    {
        Start(Unit(R_B_3, 100), Unit(B_F_1, 100), Unit(B_B_1, 100));
        Video(false, Record(群体特效, R_B_3, ParameterCode.EffectType, (byte)2,
            ParameterCode.ExternalTargetIdList, new List<object> { (byte)B_F_1, (byte)B_B_1 }));

        Frames(10, () => 0);
        Assert.Contains("number 技能名字 \"2\" on R_B_3", Log);
        // One line is drawn from the owner R_B_3's centre (x 6) to each listed target centre:
        // B_F_1 at 0 and B_B_1 at 1.
        Assert.Contains("lightning 2 from (6.0, 1.0, 0.0) to (0.0, 1.0, 0.0)", Log);
        Assert.Contains("lightning 2 from (6.0, 1.0, 0.0) to (1.0, 1.0, 0.0)", Log);
    }

    [Theory]
    [InlineData(false, 1)]
    [InlineData(true, 0)]
    public void A_leave_record_hides_the_unit_after_the_melee_delay_unless_pre_pk(bool isPrePk, int shownAfterTwoFrames)
    {
        Start(Unit(R_B_3, 100), Unit(B_F_1, 100));
        // The melee record runs first, so the leave record only hides R_B_3 after the melee's
        // delay. Pre-pk replays skip that wait.
        Video(isPrePk, Record(近战攻击, R_B_3, BattleParameterCode.Target, (byte)B_F_1), Record(离场动作, R_B_3));

        Frames(2, () => 0);
        // After two frames R_B_3 is still shown (count 1) in a normal replay, and already hidden
        // (count 0) in a pre-pk one. A further 0.3 seconds hides it in both.
        Assert.Equal(shownAfterTwoFrames, Shown().Count(id => id == R_B_3));
        PlayerLoop.Run(0.3f);
        Assert.Equal(new[] { B_F_1 }, Shown());
    }

    [Fact]
    public void An_unknown_record_type_is_logged_as_an_error()
    {
        Start(Unit(B_F_1, 100));
        // The error text reaches the log through Debug.LogErrorFormat, which adds the "Error: "
        // prefix.
        Video(true, Record((BattleClientBehaviorTypeCode)99, B_F_1));
        PlayerLoop.Frame();
        Assert.Contains("Error: 暂未开发:99", Log);
    }

    [Fact]
    public void After_OnHide_nothing_is_drawn_and_hp_still_changes()
    {
        Start(Unit(R_B_3, 100), Unit(B_F_1, 100));
        // After OnHide the replay still updates hp, 90 and then 70, but draws no numbers,
        // explosions or lightning.
        _view.OnHide();
        Video(true,
            Record(null, B_F_1, BattleParameterCode.Hp, 90),
            Record(被攻击动作, B_F_1, BattleParameterCode.Hp, 70, ParameterCode.ExplosionType, (byte)3),
            Record(群体特效, R_B_3, ParameterCode.EffectType, (byte)2, ParameterCode.ExternalTargetIdList, new List<object> { (byte)B_F_1 }));

        Frames(10, () => 0);
        Assert.Equal(70, Slot(B_F_1).Hp);
        Assert.DoesNotContain("number", Log);
        Assert.DoesNotContain("explosion", Log);
        Assert.DoesNotContain("lightning", Log);
    }

    [Fact]
    public void Records_whose_owner_is_missing_from_the_snapshots_or_no_unit_change_nothing()
    {
        Start(Unit(B_F_1, 100));
        // B_B_2 is not in the BattleStart units, and 200 is no unit at all. None of their records
        // may change hp, and a melee aimed at B_B_2 only logs a lost target.
        Video(true, Record(null, B_B_2, BattleParameterCode.Hp, 10), Record(被攻击动作, (BattleUnitId)200, BattleParameterCode.Hp, 10),
            Record(近战攻击, B_F_1, BattleParameterCode.Target, (byte)B_B_2));

        Frames(5, () => 0);
        // B_B_2's slot was never filled, so its hp stays at the default 0.
        Assert.Equal((100, 0), (Slot(B_F_1).Hp, Slot(B_B_2).Hp));
        Assert.Contains("目标丢失了", Log);
    }

    [Fact]
    public void A_unit_with_no_slot_still_tracks_hp_and_its_group_effect_does_not_stop_the_replay()
    {
        Start(Unit(B_F_1, 100));
        // With the slot removed, the record's unit exists only in Snapshots. Both records are
        // still expected to finish within two frames, and the hp record sets the snapshot to 40.
        _view.VmList.Remove(Slot(B_F_1));
        Video(true, Record(群体特效, B_F_1, ParameterCode.EffectType, (byte)2), Record(null, B_F_1, BattleParameterCode.Hp, 40));

        Frames(2, () => 0);
        Assert.Equal(40, _view.Snapshots.Single().Hp);
        Assert.DoesNotContain("number", Log);
    }

    [Fact]
    public void A_disabled_view_hears_no_fight_or_prepare_event()
    {
        _view.gameObject.SetActive(false);
        Prepare(7);
        Start(Unit(B_F_1, 100));
        // While the object is inactive the view is expected to hear nothing, so MasterId stays 0
        // and the name stays null. Reactivating it restores listening.
        Assert.Equal(((short)0, (string)null), (_view.MasterId, _view.怪物名字));
        Assert.Empty(Shown());

        _view.gameObject.SetActive(true);
        Prepare(8);
        Assert.Equal(8, _view.MasterId);
    }

    private 战斗视图.BattleItemViewModel Slot(BattleUnitId id) => _view.VmList.First(v => v.Id == id);

    private IEnumerable<BattleUnitId> Shown() => _view.VmList.Where(v => v.IsReady).Select(v => v.Id).ToList();

    /// <summary>
    /// Runs count frames and reads the value after each one, so each list entry shows the state at
    /// the end of a frame.
    /// </summary>
    private static List<T> Frames<T>(int count, System.Func<T> read) =>
        Enumerable.Range(0, count).Select(_ =>
        {
            PlayerLoop.Frame();
            return read();
        }).ToList();

    /// <summary>
    /// Keys are ParameterCode values. Send adds the sub code, so the view gets one dictionary
    /// holding both.
    /// </summary>
    private void Prepare(short masterId) => Send(EventCode.SubEvent, SubEventCode.洪荒_战斗准备, new Dictionary<byte, object>
    {
        [(byte)ParameterCode.Id] = masterId, [(byte)ParameterCode.Name] = "饕餮", [(byte)ParameterCode.提示信息] = "洪荒第一关",
        [(byte)ParameterCode.Level] = 30, [(byte)ParameterCode.连续战斗中] = true, [(byte)ParameterCode.挑战中] = true,
    });

    private void Fight(FightEventCode code, ParameterCode key, object value) =>
        Send(EventCode.FightChanelEvent, (byte)code, new Dictionary<byte, object> { [(byte)key] = value });

    private void Start(params Dictionary<byte, object>[] units) =>
        Fight(FightEventCode.BattleStart, ParameterCode.兆头信息, units.ToList<object>());

    private void Video(bool isPrePk, params Dictionary<byte, object>[] records) =>
        Send(EventCode.FightChanelEvent, (byte)FightEventCode.BattleVideo, new Dictionary<byte, object>
        {
            [(byte)ParameterCode.Video] = records.ToList<object>(), [(byte)ParameterCode.IsPrePk] = isPrePk,
        });

    /// <summary>
    /// Keys 0 to 5 are, in order: id, name, hp, max hp, level (always 5) and the value 4 that
    /// becomes the sprite.
    /// </summary>
    private static Dictionary<byte, object> Unit(BattleUnitId id, int hp, int hpMax = 100) => new Dictionary<byte, object>
    {
        [0] = (byte)id, [1] = "饕餮", [2] = hp, [3] = hpMax, [4] = 5, [5] = 4,
    };

    /// <summary>A video record; with no type it has no key 0.</summary>
    private static Dictionary<byte, object> Record(BattleClientBehaviorTypeCode? type, BattleUnitId owner, params object[] keysAndValues)
    {
        // Key 0 holds the record type and is left out when type is null. The test for static
        // records relies on this.
        var record = new Dictionary<byte, object> { [(byte)BattleParameterCode.Owner] = (byte)owner };
        if (type != null)
        {
            record[0] = (byte)type;
        }

        for (var i = 0; i < keysAndValues.Length; i += 2)
        {
            // The arguments come in key and value pairs. Convert.ToByte turns the enum keys into
            // bytes, and an odd count would throw at i + 1.
            record[System.Convert.ToByte(keysAndValues[i])] = keysAndValues[i + 1];
        }

        return record;
    }

    /// <summary>
    /// Each buff type becomes a key with the value 1. A repeated type would make ToDictionary
    /// throw.
    /// </summary>
    private static Dictionary<byte, byte> Buffs(params BuffType[] buffs) => buffs.ToDictionary(b => (byte)b, _ => (byte)1);
}
