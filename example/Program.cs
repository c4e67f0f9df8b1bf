// The start: does Unity's part and no more. It builds the scene in code, connects to the game server
// stand-in, shows the views, clicks, has the server send events, runs the player loop and prints what
// the views are bound to and what the server received.
using System;
using System.Collections.Generic;
using System.Linq;
using BattleManager;
using Doozy.Runtime.Signals;
using Doozy.Runtime.UIManager.Components;
using ExitGames.Client.Photon;
using Hope.Common.Code;
using MongoDB.Bson;
using Peppermint.DataBinding;
using Stubs;
using UnityEngine;

// The setting: where the game server listens; the stand-in listens in this process.
var address = Environment.GetEnvironmentVariable("GAME_SERVER_ADDRESS") ?? "localhost:5055";
// The server puts itself under this address when it is constructed, so it has to exist before
// Connect, which returns false when no server answers at the address.
var server = new GameServer(address);
Console.WriteLine("connected: " + NetworkFactory.Connect(address));

// The scene.
new GameObject("ExplosionManager", typeof(ExplosionManager));
// This scene building starts after the ExplosionManager object, whose Awake sets the
// ExplosionManager.Instance that is read below.
var battle = View<赏金三国战斗视图>();
foreach (var slot in new[] { battle.主怪, battle.小怪1, battle.小怪2, battle.小怪3, battle.小怪4, battle.小怪5, battle.玩家 })
{
    slot.RectTransform = (RectTransform)new GameObject(slot.Id.ToString(), typeof(RectTransform)).transform;
    slot.CenterRectTransform = (RectTransform)new GameObject(slot.Id + " center", typeof(RectTransform)).transform;
    // The chained assignment gives both objects the same x of 100 times the slot's enum value, for
    // example B_F_1 (0) at 0, B_B_1 (1) at 100 and R_B_3 (6) at 600, so each slot has its own
    // place.
    slot.RectTransform.position = slot.CenterRectTransform.position = new Vector3(100 * (int)slot.Id, 0, 0);
}

var bottomBar = View<主神_底部按钮组视图>();
// The 修真 views share no base type that is used here, so they are kept as objects and reached
// through dynamic when they are shown.
var cultivation = new object[]
{
    View<修真_底部按钮组视图>(), View<修真_顶部角色信息视图>(), View<修真_功法视图>(), View<修真_背包视图>(),
    View<修真_道场视图>(), View<修真_灵根视图>(), View<修真_称谓视图>(), View<修真_师门视图>(), View<修真_游历视图>(),
    View<修真_潜修视图>(), View<修真_炼器师视图>(), View<修真_炼丹师视图>(), View<修真_血脉进化视图>(),
};
var sender = new GameObject("清空按钮", typeof(SubOperationSender)).GetComponent<SubOperationSender>();
// The code is the operation's name as a string, not its number. The button is clicked only at the
// end, through the UIButton on the same object.
sender.Code = nameof(OperationEventCode.主神宝库清空);
var message = new 顶部冒泡消息视图.MessageViewModel();
// The message has to be in the list before its object fades and removes it, so the count printed
// at the end shows whether that removal ran.
顶部冒泡消息视图.消息列表.Add(message);
var top = new GameObject("顶部消息", typeof(DataContext), typeof(CanvasGroup));
top.GetComponent<DataContext>().Source = message;
top.AddComponent<TopAutoDestroy>();
new GameObject("helper", typeof(UIViewListenerHelper));
// Get creates a stream on first use, so these listeners are in place before anything sends to
// 加载节点.
SignalStream.Get("加载节点", "首页").OnSignal += () => Console.WriteLine("signal 加载节点/首页");
SignalStream.Get("加载节点", "战斗").OnSignal += () => Console.WriteLine("signal 加载节点/战斗");
// Running one frame lets Unity's Start run, and with it each view model's OnStart, before the
// views are shown.
PlayerLoop.Frame();

// Shown, as Doozy's view callback would.
battle.OnShowStart();
bottomBar.OnShowStart();
foreach (var view in cultivation)
{
    ((dynamic)view).OnShowStart();
}

// The battle screen.
server.SendEvent(Event(EventCode.SubEvent, SubEventCode.洪荒_战斗准备, new Dictionary<byte, object>
{
    [(byte)ParameterCode.Id] = (short)7, [(byte)ParameterCode.Name] = "饕餮", [(byte)ParameterCode.提示信息] = "洪荒第一关",
    [(byte)ParameterCode.Level] = 30, [(byte)ParameterCode.连续战斗中] = true, [(byte)ParameterCode.挑战中] = false,
}));
// Each button is an ICommand, and any operation it sends is recorded by the server and printed at
// the end.
foreach (var button in new[] { battle.开始战斗按钮, battle.停止战斗按钮, battle.广告按钮, battle.签到按钮, battle.扫荡按钮, battle.切换静音按钮 })
{
    button.Execute();
}

// Instance was set by the Awake of the ExplosionManager object made at the start of the scene.
Console.WriteLine("ExplosionManager.EnableAudio = " + ExplosionManager.Instance.EnableAudio);
server.SendEvent(Event(EventCode.FightChanelEvent, FightEventCode.BattleStart, new Dictionary<byte, object>
{
    [(byte)ParameterCode.兆头信息] = new List<object> { Unit(BattleUnitId.B_F_1, "饕餮", 120, 30), Unit(BattleUnitId.B_B_1, "小妖", 50, 10), Unit(BattleUnitId.R_B_3, "玩家", 100, 20) },
}));
server.SendEvent(Event(EventCode.FightChanelEvent, FightEventCode.RoundStage, new Dictionary<byte, object> { [(byte)ParameterCode.Round] = (short)1 }));
server.SendEvent(Event(EventCode.FightChanelEvent, FightEventCode.InputStage, new Dictionary<byte, object>()));
Print(battle);
server.SendEvent(Event(EventCode.FightChanelEvent, FightEventCode.BattleVideo, new Dictionary<byte, object>
{
    [(byte)ParameterCode.Video] = new List<object>
    {
        Record(BattleClientBehaviorTypeCode.近战攻击, BattleUnitId.R_B_3, (byte)BattleParameterCode.Target, (byte)BattleUnitId.B_F_1),
        Record(BattleClientBehaviorTypeCode.被攻击动作, BattleUnitId.B_F_1, (byte)BattleParameterCode.Hp, 90,
            (byte)BattleParameterCode.Buffs, new Dictionary<byte, byte> { [(byte)BuffType.破防] = 1, [(byte)BuffType.眩晕] = 1 },
            (byte)ParameterCode.ShowType, (byte)BattleShowTypeCode.暴击, (byte)ParameterCode.ExplosionType, (byte)1),
        Record(BattleClientBehaviorTypeCode.静态动作, BattleUnitId.B_F_1, (byte)BattleParameterCode.Hp, 100),
        Record(BattleClientBehaviorTypeCode.群体特效, BattleUnitId.R_B_3, (byte)ParameterCode.EffectType, (byte)2,
            (byte)ParameterCode.ExternalTargetIdList, new List<object> { (byte)BattleUnitId.B_F_1, (byte)BattleUnitId.B_B_1 }),
        Record(BattleClientBehaviorTypeCode.离场动作, BattleUnitId.B_B_1),
    },
}));
// Two seconds of frames let the tweens started by the video play to their ends.
PlayerLoop.Run(2);
Print(battle);
server.SendEvent(Event(EventCode.FightChanelEvent, FightEventCode.BattleEnd, new Dictionary<byte, object>()));
Console.WriteLine("after BattleEnd, units shown: " + battle.VmList.Count(u => u.IsReady));

// The main bottom bar and its vault.
var sword = ObjectId.GenerateNewId();
var pill = ObjectId.GenerateNewId();
// Keys 1 and 2 are raw keys below ParameterCode's start at 10, so they cannot clash with the
// SubCode that Event adds.
server.SendEvent(Event(EventCode.SubEvent, SubEventCode.主神宝库_请求列表, new Dictionary<byte, object>
{
    [1] = new List<object> { Item(sword, 1, 2) }, [2] = 3,
}));
// The item dictionary becomes the event's parameters, and Event adds the sub code to that same
// dictionary.
server.SendEvent(Event(EventCode.SubEvent, SubEventCode.主神宝库_添加物资, Item(pill, 4, 1)));
server.SendEvent(Event(EventCode.SubEvent, SubEventCode.主神宝库_删除物资, new Dictionary<byte, object> { [1] = sword }));
Print(bottomBar);
bottomBar.物品列表[0].按钮.Execute();
bottomBar.详情按钮.Execute();
bottomBar.升级按钮.Execute();
bottomBar.清空按钮.Execute();
bottomBar.页面2按钮.Execute();
bottomBar.页面1按钮.Execute();
sender.GetComponent<UIButton>().Click();

// The 修真 screens.
((修真_底部按钮组视图)cultivation[0]).按钮4.Execute();
foreach (var view in cultivation)
{
    Print(view);
}

// A second and a half of frames gives the top message time to fade before the count is printed.
PlayerLoop.Run(1.5f);
Console.WriteLine("top messages left: " + 顶部冒泡消息视图.消息列表.Count);
Console.WriteLine("operations the server received:");
foreach (var operation in server.Operations)
{
    var arguments = operation.Where(p => p.Key != (byte)ParameterCode.SubCode).Select(p => p.Value);
    // The sub code travels as a boxed short, so it is unboxed as short before the enum cast. The
    // other keys are the arguments 0, 1, 2 and so on, printed in the dictionary's order.
    Console.WriteLine($"  {(OperationEventCode)(short)operation[(byte)ParameterCode.SubCode]}({string.Join(", ", arguments)})");
}

static T View<T>() where T : MonoBehaviour => new GameObject(typeof(T).Name, typeof(T)).GetComponent<T>();

static EventData Event(EventCode code, object subCode, Dictionary<byte, object> parameters)
{
    // This writes into the caller's dictionary and replaces anything already under key 10.
    parameters[(byte)ParameterCode.SubCode] = subCode;
    return new EventData { Code = (byte)code, Parameters = parameters };
}

// The keys match BattleClientUnitSnapshot's DataKeys, and hp fills both Hp and HpMax. For example,
// Unit(B_B_1, "小妖", 50, 10) gives {0:1, 1:"小妖", 2:50, 3:50, 4:10, 5:1}.
static Dictionary<byte, object> Unit(BattleUnitId id, string name, int hp, int level) => new Dictionary<byte, object>
{
    [0] = (byte)id, [1] = name, [2] = hp, [3] = hp, [4] = level, [5] = (int)id,
};

static Dictionary<byte, object> Record(BattleClientBehaviorTypeCode type, BattleUnitId owner, params object[] keysAndValues)
{
    var record = new Dictionary<byte, object> { [(byte)BattleParameterCode.Owner] = (byte)owner };
    // Key 0 is left out for 静态动作, whose value is 0. TryReadDic then yields default, which is 0, so
    // the record still reads as 静态动作.
    if (type != BattleClientBehaviorTypeCode.静态动作)
    {
        record[0] = (byte)type;
    }

    // The arguments come in key and value pairs. An odd count throws at the last key, and each key
    // must be a boxed byte, because unboxing an int as byte throws.
    for (var i = 0; i < keysAndValues.Length; i += 2)
    {
        record[(byte)keysAndValues[i]] = keysAndValues[i + 1];
    }

    return record;
}

static Dictionary<byte, object> Item(ObjectId id, int type, int quality) =>
    new Dictionary<byte, object> { [1] = id, [2] = type, [3] = quality };

// Prints the values a view is bound to on one line, then each bound object and list item under it, once.
static void Print(object view, string indent = "", HashSet<object> printed = null)
{
    // The root starts in the set, so a bound object that points back to it is not printed again.
    printed ??= new HashSet<object> { view };
    // Only properties declared on the view's own type are taken, and commands are left out because
    // they have no value to show.
    var values = view.GetType().GetProperties().Where(p => p.DeclaringType == view.GetType() && p.PropertyType != typeof(ICommand))
        .Select(p => (p.Name, Value: p.GetValue(view))).ToList();
    // The first line holds only plain values. Components, bindable objects and lists go below,
    // except strings, which are enumerable but printed inline.
    Console.WriteLine(indent + view.GetType().Name + ": " + string.Join(", ", values
        .Where(v => v.Value is not (Component or BindableObject or System.Collections.IEnumerable) || v.Value is string)
        .Select(v => $"{v.Name}={v.Value}")));
    // Lists are flattened into their items. printed.Add is false for an object already seen, so
    // each bindable object is printed once even if it is reached twice.
    foreach (var item in values.SelectMany(v => v.Value is System.Collections.IEnumerable list and not string ? list.Cast<object>() : new[] { v.Value })
                 .Where(v => v is BindableObject && printed.Add(v)))
    {
        Print(item, indent + "  ", printed);
    }
}
