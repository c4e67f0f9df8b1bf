/*
 * Tests NetworkFactory's listener registry and GameUtils.TryReadDic. Events are dispatched by
 * their EventCode, while those sent as EventCode.SubEvent are dispatched further by their
 * SubEventCode.
 */
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Hope.Common.Code;
using Xunit;

public class NetworkFactoryTests : Scene
{
    [Fact]
    public void Events_reach_the_listeners_of_their_code_sub_events_those_of_their_sub_code_until_removed()
    {
        var heard = new List<string>();
        Action<EventData> fight = _ => heard.Add("fight"), prepare = _ => heard.Add("prepare"), vault = _ => heard.Add("vault");
        NetworkFactory.AddEventListener(EventCode.FightChanelEvent, fight);
        NetworkFactory.AddSubEventListener(SubEventCode.洪荒_战斗准备, prepare);
        // This listener never fires, since no 主神宝库_请求列表 event is sent; it shows that sub-event
        // listeners only hear their own code.
        NetworkFactory.AddSubEventListener(SubEventCode.主神宝库_请求列表, vault);

        Send(EventCode.FightChanelEvent, (byte)0, new Dictionary<byte, object>());
        Send(EventCode.SubEvent, SubEventCode.洪荒_战斗准备, new Dictionary<byte, object>());
        Assert.Equal(new[] { "fight", "prepare" }, heard);

        NetworkFactory.RemoveEventListener(EventCode.FightChanelEvent, fight);
        NetworkFactory.RemoveSubEventListener(SubEventCode.洪荒_战斗准备, prepare);
        NetworkFactory.RemoveSubEventListener(SubEventCode.主神宝库_请求列表, vault);
        // After removal the same two events reach nobody, so the count stays 2.
        Send(EventCode.FightChanelEvent, (byte)0, new Dictionary<byte, object>());
        Send(EventCode.SubEvent, SubEventCode.洪荒_战斗准备, new Dictionary<byte, object>());
        Assert.Equal(2, heard.Count);
    }

    [Fact]
    public void TryReadDic_reads_a_value_an_enum_from_its_number_and_gives_default_for_a_missing_key()
    {
        var dic = new Dictionary<byte, object> { [1] = "饕餮", [2] = (byte)2, [3] = (short)2 };
        Assert.True(GameUtils.TryReadDic(dic, 1, out string name) && name == "饕餮");
        // Enums are read from their stored number whatever its integer type: byte 2 and short 2
        // both map to the member numbered 2.
        Assert.True(GameUtils.TryReadDic(dic, 2, out FightEventCode fight) && fight == FightEventCode.RoundStage);
        Assert.True(GameUtils.TryReadDic(dic, 3, out SubEventCode sub) && sub == SubEventCode.主神宝库_添加物资);
        // A missing key returns false and leaves the out value at its default, 0.
        Assert.False(GameUtils.TryReadDic(dic, 4, out int missing));
        Assert.Equal(0, missing);
    }
}
