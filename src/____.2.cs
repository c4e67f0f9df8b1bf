/*
 * Drives a battle screen view model: seven fixed unit slots in VmList, bound buttons that send one
 * operation each with MasterId, and handlers for server fight events. OnShowStart requests
 * preparation info, whose reply in On洪荒_战斗准备 fills MasterId and the display properties.
 * BattleStart and BattleUnits events rebuild Snapshots through ParseSnapShot and mark matching
 * slots ready. BattleVideo replays a list of records in a coroutine that dispatches each record by
 * behavior type. The handlers resolve units through TryGetOwner and TryGetTarget against
 * Snapshots, then update HP and buffs and play tweens, popups and effects, the visible ones only
 * while isVisible is true.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BattleManager;
using DG.Tweening;
using Hope.Common.Code;
using Hope.Common.Code.Extension;
using Hope.Common.Protocol;
using Peppermint.DataBinding;
using UnityEngine;
using Debug = UnityEngine.Debug;
using EventData = ExitGames.Client.Photon.EventData;
using EventCode = Hope.Common.Code.EventCode;
using OperationEventCode = Hope.Common.Code.OperationEventCode;
using SubEventCode = Hope.Common.Code.SubEventCode;
using BattleItemViewModel = 战斗视图.BattleItemViewModel;
using BattleItemBuffViewModel = 战斗视图.BattleItemBuffViewModel;

/// <summary>
/// 战斗视图
/// </summary>
public partial class 赏金三国战斗视图 : BaseViewModel<赏金三国战斗视图>
{
    /// <summary>
    /// Set by OnShowStart and cleared by OnHide; it gates every popup, explosion and lightning
    /// call, but HP and buff state keep updating while it is false.
    /// </summary>
    private bool isVisible;

    /// <summary>
    /// Filled once in OnStart with the seven slot models; every lookup by unit Id goes through it
    /// and takes the first match.
    /// </summary>
    public ObservableList<BattleItemViewModel> VmList { get; set; } =
        new ObservableList<BattleItemViewModel>();

    /// <summary>
    /// Replaced wholesale by ParseSnapShot. TryGetOwner and TryGetTarget only find units in the
    /// latest list, and SetNewHp writes HP back into these objects, so later HP offsets are
    /// measured against the last replayed value.
    /// </summary>
    public List<BattleClientUnitSnapshot> Snapshots = new List<BattleClientUnitSnapshot>();

    /// <summary>
    /// Each slot has a fixed BattleUnitId, and a snapshot is displayed only if its Id equals one of
    /// these seven.
    /// </summary>
    public BattleItemViewModel 主怪 { get; set; } = new BattleItemViewModel()
    {
        IsReady = false,
        Id = BattleUnitId.B_F_1,
    };

    public BattleItemViewModel 小怪1 { get; set; } = new BattleItemViewModel()
    {
        IsReady = false,
        Id = BattleUnitId.B_B_1,
    };

    public BattleItemViewModel 小怪2 { get; set; } = new BattleItemViewModel()
    {
        IsReady = false,
        Id = BattleUnitId.B_B_2,
    };

    public BattleItemViewModel 小怪3 { get; set; } = new BattleItemViewModel()
    {
        IsReady = false,
        Id = BattleUnitId.B_B_3,
    };
    public BattleItemViewModel 小怪4 { get; set; } = new BattleItemViewModel()
    {
        IsReady = false,
        Id = BattleUnitId.B_B_4,
    };
    public BattleItemViewModel 小怪5 { get; set; } = new BattleItemViewModel()
    {
        IsReady = false,
        Id = BattleUnitId.B_B_5,
    };

    /// <summary>
    /// 玩家
    /// </summary>
    public BattleItemViewModel 玩家 { get; set; } = new BattleItemViewModel()
    {
        IsReady = false,
        Id = BattleUnitId.R_B_3,
    };

    /// <summary>
    /// Registration is paired with the removals in OnDisable, so the handlers are attached only
    /// while the component is enabled.
    /// </summary>
    private void OnEnable()
    {
        NetworkFactory.AddEventListener(EventCode.FightChanelEvent, OnFightEvent);
          NetworkFactory.AddSubEventListener(SubEventCode.洪荒_战斗准备,On洪荒_战斗准备);

    }

    private void OnDisable()
    {
        NetworkFactory.RemoveEventListener(EventCode.FightChanelEvent, OnFightEvent);
        NetworkFactory.RemoveSubEventListener(SubEventCode.洪荒_战斗准备,On洪荒_战斗准备);

    }
    public override void OnShowStart()
    {
        isVisible = true;
        // The reply to this request is handled by On洪荒_战斗准备 through the sub-event listener
        // registered in OnEnable.
        NetworkFactory.SendOperationEvent(OperationEventCode.获取洪荒战斗准备信息);
    }
    public void OnHide()
    {
        isVisible = false;
    }
    void On洪荒_战斗准备(EventData response)
    {
        GameUtils.TryReadDic(response.Parameters, (byte)ParameterCode.Id, out short masterId);
        GameUtils.TryReadDic(response.Parameters, (byte)ParameterCode.Name, out string name);
        GameUtils.TryReadDic(response.Parameters, (byte)ParameterCode.提示信息, out string msg);
        GameUtils.TryReadDic(response.Parameters, (byte)ParameterCode.Level, out int level);
        GameUtils.TryReadDic(response.Parameters, (byte)ParameterCode.连续战斗中, out bool isContinuous);
         GameUtils.TryReadDic(response.Parameters, (byte)ParameterCode.挑战中, out bool 挑战);
        // The this prefix is required because the local out variable of the same name shadows the
        // property.
        this.挑战 = 挑战;
        MasterId = masterId;
        怪物名字 = name;
        怪物等级 = level;
        副本名字 = msg;
        连续战斗中 = isContinuous;
        Debug.LogFormat("MasterIdMasterIdMasterIdMasterIdMasterId=" + MasterId);
    }
    /// <summary>
    /// Sent with every button operation; it keeps its default value until the first preparation
    /// reply arrives.
    /// </summary>
    public short MasterId;

    private string _怪物名字;

    public string 怪物名字
    {
        get => _怪物名字;
        set => SetProperty(ref _怪物名字, value);
    }

    private bool _挑战;

    public bool 挑战
    {
        get => _挑战;
        set => SetProperty(ref _挑战, value);
    }
    private string _副本名字;

    public string 副本名字
    {
        get => _副本名字;
        set => SetProperty(ref _副本名字, value);
    }
    
    private int _怪物等级;
    
    public int 怪物等级
    {
        get => _怪物等级;
        set => SetProperty(ref _怪物等级, value);
    }
    private bool _连续战斗中;

    public bool 连续战斗中
    {
        get => _连续战斗中;
        set => SetProperty(ref _连续战斗中, value);
    }
    private int _回合;
   
    public int 回合
    {
        get => _回合;
        set => SetProperty(ref _回合, value);
    }
    
    private ICommand _广告按钮;

    /// <summary>
    /// 触发按钮绑定到这个属性，
    /// </summary>
    public ICommand 广告按钮
    {
        get => _广告按钮;
        set => SetProperty(ref _广告按钮, value);
    }
    private ICommand _签到按钮;

    /// <summary>
    /// 触发按钮绑定到这个属性，
    /// </summary>
    public ICommand 签到按钮
    {
        get => _签到按钮;
        set => SetProperty(ref _签到按钮, value);
    }
    
    private ICommand _开始战斗按钮;

    /// <summary>
    /// 触发按钮绑定到这个属性，
    /// </summary>
    public ICommand 开始战斗按钮
    {
        get => _开始战斗按钮;
        set => SetProperty(ref _开始战斗按钮, value);
    }
    private ICommand _扫荡按钮;

    /// <summary>
    /// 触发按钮绑定到这个属性，
    /// </summary>
    public ICommand 扫荡按钮
    {
        get => _扫荡按钮;
        set => SetProperty(ref _扫荡按钮, value);
    }
    
    private ICommand _停止战斗按钮;

    /// <summary>
    /// 触发按钮绑定到这个属性，
    /// </summary>
    public ICommand 停止战斗按钮
    {
        get => _停止战斗按钮;
        set => SetProperty(ref _停止战斗按钮, value);
    }

    protected override void OnStart()
    {
        开始战斗按钮 = new DelegateCommand(点击开始战斗按钮);
        停止战斗按钮 = new DelegateCommand(点击停止战斗按钮);
        广告按钮 = new DelegateCommand(点击广告按钮);
        签到按钮 = new DelegateCommand(点击签到按钮);
        扫荡按钮 = new DelegateCommand(点击扫荡按钮);
        切换静音按钮 = new DelegateCommand(点击切换静音按钮);
        
        // Assigned directly here, so the ExplosionManager audio switch is not touched until the
        // mute command first runs.
        静音 = true;
        // Adding the slots here makes them available to GetVm and every other Id lookup before any
        // fight event arrives.
        VmList.Add(主怪);
        VmList.Add(小怪1);
        VmList.Add(小怪2);
        VmList.Add(小怪3);
        VmList.Add(小怪4);
        VmList.Add(小怪5);
        VmList.Add(玩家);
    }

    

    /// <summary>
    /// 点击签到
    /// </summary>
    private void 点击签到按钮()
    {
        // Each button handler only sends an operation with the current MasterId and changes no
        // local state.
        NetworkFactory.SendOperationEvent(OperationEventCode.洪荒_签到, MasterId);
    }       
    private void 点击广告按钮()
    {
        NetworkFactory.SendOperationEvent(OperationEventCode.洪荒_广告, MasterId);
    }
    private void 点击停止战斗按钮()
    {
        NetworkFactory.SendOperationEvent(OperationEventCode.洪荒_连续战斗掷骰子, MasterId);
    }
    private void 点击开始战斗按钮()
    {
        NetworkFactory.SendOperationEvent(OperationEventCode.洪荒_创建战斗, MasterId);

    }  
    private void 点击扫荡按钮()
    {
        NetworkFactory.SendOperationEvent(OperationEventCode.洪荒_扫荡副本, MasterId);
        
    }
    private void OnFightEvent(EventData eventData)
    {
        GameUtils.TryReadDic(eventData.Parameters, (byte)ParameterCode.SubCode, out FightEventCode subCode);
        Debug.LogFormat("OnFightEvent : " + subCode);
        // Sub-events not listed below fall through the switch without effect.
        switch (subCode)
        {
            case FightEventCode.BattleStart:
                // Of the values read for BattleStart, only zuBattleUnits is passed on to
                // ParseSnapShot; the others only appear in the log line.
                GameUtils.TryReadDic(eventData.Parameters, (byte)ParameterCode.Camp, out BattleCamp myCamp);
                GameUtils.TryReadDic(eventData.Parameters, (byte)ParameterCode.IsEnable, out bool enable);
                GameUtils.TryReadDic(eventData.Parameters, (byte)ParameterCode.兆头信息, out IList zuBattleUnits);
                GameUtils.TryReadDic(eventData.Parameters, (byte)ParameterCode.玩家信息, out IList fuBattleUnits);
                GameUtils.TryReadDic(eventData.Parameters, (byte)ParameterCode.SupportUse, out bool support);
                GameUtils.TryReadDic(eventData.Parameters, (byte)ParameterCode.SupportEnable, out bool supportEnable);
                GameUtils.TryReadDic(eventData.Parameters, (byte)ParameterCode.SupportPrice, out string supportPrice);
                Debug.LogFormat("*** 收到了 战斗开始 {0},{1},support={2},enable={3}", zuBattleUnits?.Count, fuBattleUnits?.Count, support, supportEnable);
                // Resetting to 0 lets the next RoundStage raise the round again, since 回合
                // otherwise only grows.
                回合=0;
                ParseSnapShot(zuBattleUnits);
                break;
            case FightEventCode.BattleEnd:
                // BattleEnd hides every slot but leaves Snapshots intact.
                foreach (var model in VmList)
                {
                    model.IsReady = false;
                }
                break;
            case FightEventCode.RoundStage:
                GameUtils.TryReadDic(eventData.Parameters, (byte)ParameterCode.Round, out short round);
                GameUtils.TryReadDic(eventData.Parameters, (byte)ParameterCode.Stage, out RoundStageTypeCode roundStage);
                // The round never goes backwards: with 回合 at 5, a RoundStage carrying 3 leaves it
                // at 5, while one carrying 6 sets it to 6.
                if (round > 回合)
                {
                    回合 = round;
                }
                Debug.LogFormat("第{0}回合,{1}", 回合,roundStage);
                break;
            case FightEventCode.InputStage:
                Debug.LogFormat("输入状态变更");
                break;
            case FightEventCode.BattleUnits:
                Debug.LogFormat("*** 收到了 全量战斗单位");
                GameUtils.TryReadDic(eventData.Parameters, (byte)ParameterCode.BattleUnits, out IList units);
                ParseSnapShot(units);
                break;
            case FightEventCode.BattleVideo:
            {
                Debug.LogFormat($"{回合}Test777 BattleVideo");
                // Each element must be a Dictionary<byte, object>; ToList enumerates the Cast
                // immediately, so a mismatched element throws InvalidCastException here, before
                // the coroutine starts.
                var list = ((IList)eventData.Parameters[(byte)ParameterCode.Video]).Cast<Dictionary<byte, object>>().ToList();
                GameUtils.TryReadDic(eventData.Parameters, (byte)ParameterCode.IsPrePk, out bool isPrePk);
                // Every BattleVideo event starts its own coroutine, so a second video can replay
                // alongside one still running.
                StartCoroutine(ParseVideo(list, isPrePk));
                break;
            }
        }
    }
    
    /// <summary>
    /// Replays records in order. With isPrePk false, the records melee, hit and static take one
    /// frame each plus 0.3, 0 and 0 seconds. With isPrePk true, only the per-frame waits remain.
    /// </summary>
    IEnumerator ParseVideo(List<Dictionary<byte, object>> videos,bool isPrePk)
    {
        Debug.LogFormat("***Test777 收到了战斗录像:{0}", videos?.Count);
        for (int index = 0; index < videos.Count; index++)
        {
            var record = videos[index];
            BattleClientBehaviorTypeCode behaviorType = BattleClientBehaviorTypeCode.静态动作;
            // Key 0 holds the behavior type boxed as a byte, so it is unboxed to byte before the
            // enum conversion; a record without it is treated as 静态动作 and goes to UpdateUnit.
            if (record.TryGetValue((byte)0, out var code))
            {
                behaviorType = (BattleClientBehaviorTypeCode)(byte)code;
            }
            var delay = 0f;
            // This wait runs for every record, so even a pre-PK replay spreads one record per
            // frame.
            yield return new WaitForEndOfFrame();
            switch (behaviorType)
            {
                case BattleClientBehaviorTypeCode.近战攻击:
                    解析近战攻击行为(record);
                    delay = 0.3f;
                    break;
                case BattleClientBehaviorTypeCode.被攻击动作:
                    解析被攻击行为(record);
                    delay = 0;
                    break;
                case BattleClientBehaviorTypeCode.静态动作:
                    UpdateUnit(record);
                    break;
                case BattleClientBehaviorTypeCode.群体特效:
                    解析群体特效(record);
                    delay = 0.3f;
                    break;
                // 倒地动作 and 复位动作 records still take their frame but change nothing.
                case BattleClientBehaviorTypeCode.倒地动作:
                    break;
                case BattleClientBehaviorTypeCode.离场动作:
                    解析离场行为(record);
                    break;
                case BattleClientBehaviorTypeCode.复位动作:
                    break;
                default:
                    // Unknown behavior types are only logged; the loop continues with the next
                    // record.
                    Debug.LogErrorFormat($"暂未开发:{behaviorType}");
                    break;
            }

            if (isPrePk == false)
            {
                yield return new WaitForSeconds(delay);
            }
        }

        if (isPrePk == false)
        {
            Debug.LogFormat("{0}Test777回合结束，等待0.2秒", 回合);
            Debug.LogFormat("{0}Test777回合结束，发送录像结束请求", 回合);
        }
    }

    /// <summary>
    /// Hides the owner's slot, but the snapshot stays in Snapshots, so later records can still
    /// resolve that owner.
    /// </summary>
    private void 解析离场行为(Dictionary<byte, object> dic)
    {
        if (!TryGetOwner(dic, out var owner))
        {
            Debug.LogFormat("未找到owner");
            return;
        }

        BattleItemViewModel myVm = VmList.FirstOrDefault(p => p.Id == owner.Id);

        if (myVm != null)
        {
            myVm.IsReady = false;
            return;
        }
    }

    /// <summary>
    /// Applies a static record: new HP with a popup for the change, a special show-type popup, then
    /// a full buff replacement. Buffs apply even when the record has no HP entry.
    /// </summary>
    private void UpdateUnit(Dictionary<byte, object> dic)
    {
        if (!TryGetOwner(dic, out var owner))
        {
            return;
        }

        if (TryParse<int>(dic, BattleParameterCode.Hp, out var hp))
        {
            var myVm = GetVm(owner.Id);
            // The popup shows the difference from the stored snapshot: stored 100 and record 70
            // gives offset -30, shown as "-30" with the Blood Text style; record 120 gives "+20"
            // with the 加血 style.
            var offset = hp - owner.Hp;
            if (offset != 0)
            {
                // HP is written to the snapshot even when no slot matches, so the value stays
                // current for later offsets.
                SetNewHp(owner, hp);
                if (offset > 0)
                {
                    if (myVm != null && isVisible)
                    {
                        DamageNumberManager.Show("加血", myVm.RectTransform.transform, "+" + offset.ToString());
                    }
                }
                else
                {
                    if (myVm != null && isVisible)
                    {
                        DamageNumberManager.Show("Blood Text", myVm.RectTransform.transform, offset.ToString());
                    }
                }
            }

            if (myVm == null)
            {
                return;
            }

            if (GameUtils.TryReadDic(dic, (byte)ParameterCode.ShowType, out BattleShowTypeCode showType))
            {
                // Both 普攻 and an underlying value of 0 count as ordinary and produce no popup.
                if (showType != BattleShowTypeCode.普攻 && (byte)showType != 0)
                {
                    if (isVisible)
                    {
                        DamageNumberManager.Show("特殊攻击", myVm.RectTransform.transform, showType.ToString());
                    }
                }
            }
        }

        TryParse<string>(dic, BattleParameterCode.Message, out var message);

        if (TryParse<Dictionary<byte, byte>>(dic, BattleParameterCode.Buffs, out var buffs))
        {
            // The record's dictionary replaces the whole buff set, so buffs missing from it
            // disappear from the slot.
            owner.Buffs = buffs;
            UpdateBuffs(owner);
        }
    }


    private void 解析被攻击行为(Dictionary<byte, object> dic)
    {
        if (!TryGetOwner(dic, out var owner))
        {
            Debug.LogFormat("未找到owner");
            return;
        }


        // Unlike UpdateUnit, a unit without a slot returns before any HP change, so its snapshot
        // HP stays as it was.
        var myVm = GetVm(owner.Id);
        if (myVm == null)
        {
            return;
        }

        if (TryParse<int>(dic, BattleParameterCode.Hp, out var hp))
        {
            var offset = hp - owner.Hp;
            if (offset != 0)
            {
                SetNewHp(owner, hp);

                if (offset > 0)
                {
                    if (isVisible)
                    {
                        DamageNumberManager.Show("加血", myVm.RectTransform.transform, "+" + offset.ToString());
                    }
                }
                else
                {
                    if (isVisible)
                    {
                        DamageNumberManager.Show("Blood Text", myVm.RectTransform.transform, offset.ToString());
                    }
                }
            }
        }


        if (TryParse<Dictionary<byte, byte>>(dic, BattleParameterCode.Buffs, out var buffs))
        {
            owner.Buffs = buffs;
            UpdateBuffs(owner);
        }

        // The shake and effects below need the RectTransform; without it the method returns after
        // HP and buffs are already applied.
        if (myVm.RectTransform == null)
        {
            return;
        }

        // The shake starts 0.2 seconds after the hit and lasts 0.2 seconds with strength 10.
        DOTween.Sequence()
            .AppendInterval(0.2f)
            .Append(myVm.RectTransform.transform.DOShakePosition(0.2f, 10f));

        if (GameUtils.TryReadDic(dic, (byte)ParameterCode.ShowType, out BattleShowTypeCode showType))
        {
            if (showType != BattleShowTypeCode.普攻 && (byte)showType != 0)
            {
                if (isVisible)
                {
                    DamageNumberManager.Show("特殊攻击", myVm.CenterRectTransform.transform, showType.ToString());
                }
            }
        }

        if (GameUtils.TryReadDic(dic, (byte)ParameterCode.ExplosionType, out ExplosionTypeCode explosionType))
        {
            if (isVisible)
            {
                // The effect is chosen by the enum member's name and placed at the slot's center.
                ExplosionManager.ShowEffectByName(explosionType.ToString(), myVm.CenterRectTransform.transform.position);
            }
        }
    }

    /// <summary>
    /// Keeps snapshot and slot in step; HpBar is the fraction of maximum HP, e.g. 70 of 100 gives
    /// 0.7.
    /// </summary>
    private void SetNewHp(BattleClientUnitSnapshot owner, int newHp)
    {
        owner.Hp = newHp;
        BattleItemViewModel myVm = VmList.FirstOrDefault(p => p.Id == owner.Id);
        if (myVm != null)
        {
            myVm.Hp = newHp;
            myVm.HpBar = (float)myVm.Hp / myVm.HpMax;
        }
    }

    /// <summary>
    /// Rebuilds the slot's buff list from scratch; only key presence counts, the byte values are
    /// not read, and only three buff types produce entries, always in the same order.
    /// </summary>
    private void UpdateBuffs(BattleClientUnitSnapshot owner)
    {
        BattleItemViewModel myVm = VmList.FirstOrDefault(p => p.Id == owner.Id);
        if (myVm != null)
        {
            myVm.Buffs.Clear();
            if (owner.Buffs.ContainsKey((byte)BuffType.眩晕))
            {
                myVm.Buffs.Add(new BattleItemBuffViewModel()
                {
                    BuffName = "晕眩",
                });
            }

            if (owner.Buffs.ContainsKey((byte)BuffType.流血))
            {
                myVm.Buffs.Add(new BattleItemBuffViewModel()
                {
                    BuffName = "流血",
                });
            }

            if (owner.Buffs.ContainsKey((byte)BuffType.破防))
            {
                myVm.Buffs.Add(new BattleItemBuffViewModel()
                {
                    BuffName = "破防",
                });
            }
        }
    }

    /// <summary>
    /// Uses an unboxing cast, so the stored object must be exactly of type T (or its boxed form) or
    /// an InvalidCastException is thrown; a missing key yields default(T) and false.
    /// </summary>
    private bool TryParse<T>(Dictionary<byte, object> dic, BattleParameterCode key, out T target)
    {
        if (dic.TryGetValue((byte)key, out var o))
        {
            target = (T)o;
            return true;
        }

        target = default(T);
        return false;
    }

    /// <summary>
    /// Needs both owner and target in Snapshots and both slots with RectTransforms; the target
    /// takes part only in these checks and the log, and the animation plays on the attacker alone.
    /// </summary>
    private void 解析近战攻击行为(Dictionary<byte, object> dic)
    {
        if (!TryGetOwner(dic, out var owner))
        {
            Debug.LogFormat("未找到owner");
            return;
        }

        if (!TryGetTarget(dic, out var target))
        {
            Debug.LogFormat("目标丢失了");
            return;
        }

        Debug.LogFormat("解析近战攻击行为:{0},{1}", owner.Name, target.Name);
        BattleItemViewModel myVm = VmList.FirstOrDefault(p => p.Id == owner.Id);
        BattleItemViewModel targetVm = VmList.FirstOrDefault(p => p.Id == target.Id);

        if (myVm == null || targetVm == null)
        {
            return;
        }

        if (myVm.RectTransform == null || targetVm.RectTransform == null)
        {
            return;
        }

        var myTrans = myVm.RectTransform;
        // The attacker grows to 1.2 times its size in 0.05 seconds, and the completion callback
        // starts a 0.2 second tween back to normal size.
        DOTween.Sequence()
            .Append(myTrans.transform.DOScale(1.2f, 0.05f))                  // 創建新 Tween
            .onComplete += () =>
        {
            myTrans.transform.DOScale(1f, 0.2f);
        };

        if (isVisible)
        {
            DamageNumberManager.Show("技能名字", myVm.CenterRectTransform.transform, "物理攻击");
        }
    }

    /// <summary>
    /// Shows the effect name over the owner, then after the owner's scale-up draws lightning from
    /// the owner to each listed external target.
    /// </summary>
    private void 解析群体特效(Dictionary<byte, object> dic)
    {
        Debug.LogFormat("群体特效");
        if (!TryGetOwner(dic, out var owner))
        {
            Debug.LogFormat("未找到owner");
            return;
        }

        var myVm = GetVm(owner.Id);
        if (myVm == null)
        {
            return;
        }

        if (GameUtils.TryReadDic(dic, (byte)ParameterCode.EffectType, out EffectTypeCode effect))
        {
            if (isVisible)
            {
                DamageNumberManager.Show("技能名字", myVm.RectTransform.transform, NameManager.GetName(effect.ToString()));
            }
        }

        var myTrans = myVm.RectTransform;

        DOTween.Sequence()
            .Append(myTrans.transform.DOScale(1.2f, 0.05f))                  // 創建新 Tween
            .onComplete += () =>
        {
            // The closure reads dic when the scale-up completes, after this method has returned.
            if (GameUtils.TryReadDic(dic, (byte)ParameterCode.ExternalTargetIdList, out IList ids))
            {
                // Each list element is unboxed to BattleUnitId; ids without a slot are skipped.
                foreach (BattleUnitId id in ids)
                {
                    var targetVm = GetVm(id);

                    if (targetVm != null && isVisible)
                    {
                        LightningManager.CallLightning(effect.ToString(), myVm.CenterRectTransform.transform.position,
                            targetVm.CenterRectTransform.transform.position);
                    }
                }
            }

            myTrans.transform.DOScale(1f, 0.2f);
        };
    }


    /// <summary>
    /// Returns the first slot with the given Id, or null if none of the seven matches.
    /// </summary>
    private BattleItemViewModel GetVm(BattleUnitId id)
    {
        return VmList.FirstOrDefault(p => p.Id == id);
    }


    /// <summary>
    /// Fails when the Target key is missing, when IsValid rejects the id, or when no snapshot has
    /// that id. The boxed value must be a BattleUnitId or its underlying type for the cast to
    /// succeed.
    /// </summary>
    protected bool TryGetTarget(Dictionary<byte, object> dic, out BattleClientUnitSnapshot bu)
    {
        bu = null;
        if (!dic.TryGetValue((byte)BattleParameterCode.Target, out var _id))
        {
            return false;
        }

        var id = (BattleUnitId)_id;
        if (!id.IsValid())
        {
            return false;
        }

        bu = Snapshots.FirstOrDefault(p => p.Id == id);
        if (bu == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Same checks as TryGetTarget, but reads the Owner key.
    /// </summary>
    protected bool TryGetOwner(Dictionary<byte, object> dic, out BattleClientUnitSnapshot bu)
    {
        bu = null;
        if (!dic.TryGetValue((byte)BattleParameterCode.Owner, out var _id))
        {
            return false;
        }

        var id = (BattleUnitId)_id;
        if (!id.IsValid())
        {
            return false;
        }

        bu = Snapshots.FirstOrDefault(p => p.Id == id);
        if (bu == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 解析快照 更新快照列表
    /// 并更新视图
    /// </summary>
    /// <param name="battleUnitsDicList"></param>
    private void ParseSnapShot(IList battleUnitsDicList)
    {
        // Every slot is hidden first, so slots with no unit in the new list stay hidden.
        Snapshots.Clear();
        foreach (var item in VmList)
        {
            item.IsReady = false;
        }

        foreach (Dictionary<byte, object> battleUnitsDic in battleUnitsDicList)
        {
            BattleClientUnitSnapshot battleClientUnitSnapshot = new BattleClientUnitSnapshot();
            // Deserialize fills the freshly created snapshot from the dictionary; each entry in
            // the list becomes one snapshot.
            NetworkDataContract<BattleClientUnitSnapshot>.Deserialize(battleUnitsDic, battleClientUnitSnapshot);
            Snapshots.Add(battleClientUnitSnapshot);
        }

        foreach (var snapshot in Snapshots)
        {
            BattleItemViewModel myVm = VmList.FirstOrDefault(p => p.Id == snapshot.Id);
            if (myVm != null)
            {
                myVm.UnitName = snapshot.Name;
                myVm.Hp = snapshot.Hp;
                myVm.HpMax = snapshot.HpMax;
                myVm.Level = snapshot.Level;
                myVm.HpBar = (float)myVm.Hp / myVm.HpMax;
                // The sprite key is the name of the ModelTypeId enum member.
                myVm.Sprite = ((ModelTypeId)snapshot.ModelTypeId).ToString();
                myVm.IsReady = true;
            }
        }
    }
}
