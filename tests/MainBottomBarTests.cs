/*
 * Tests the 主神 bottom bar view against vault sub-events sent through the Scene base's Send, and
 * against the operations and node signals its buttons produce. xUnit builds a new instance per
 * test, so each test starts with a fresh view and fresh ids.
 */
using System.Collections.Generic;
using System.Linq;
using Doozy.Runtime.Signals;
using Hope.Common.Code;
using MongoDB.Bson;
using Xunit;

public class MainBottomBarTests : Scene
{
    private readonly 主神_底部按钮组视图 _view;
    private readonly ObjectId _sword = ObjectId.GenerateNewId();
    private readonly ObjectId _pill = ObjectId.GenerateNewId();

    public MainBottomBarTests() => _view = View<主神_底部按钮组视图>();

    [Fact]
    public void The_list_reply_replaces_the_vault_add_appends_and_delete_removes_by_id()
    {
        Vault(SubEventCode.主神宝库_添加物资, Item(_pill, 1));
        // A list reply carries items under key 1 and the 空间等级 under key 2; it replaces the pill
        // added before, leaving only the sword at level 4.
        Vault(SubEventCode.主神宝库_请求列表, new Dictionary<byte, object> { [1] = new List<object> { Item(_sword, 3) }, [2] = 4 });
        Assert.Equal(4, _view.空间等级);
        var item = Assert.Single(_view.物品列表);
        // An item's type number becomes its 名字 through SmartAdTypeCode and its key 3 becomes its
        // 品质.
        Assert.Equal((_sword, ((SmartAdTypeCode)3).ToString(), (QualityTypeCode)2), (item.Id, item.名字, item.品质));

        Vault(SubEventCode.主神宝库_添加物资, Item(_pill, 5));
        // Deleting an unknown id leaves the list as it was; a known id removes just that item,
        // keeping the others in order.
        Vault(SubEventCode.主神宝库_删除物资, new Dictionary<byte, object> { [1] = ObjectId.GenerateNewId() });
        Assert.Equal(new[] { _sword, _pill }, _view.物品列表.Select(i => i.Id));
        Vault(SubEventCode.主神宝库_删除物资, new Dictionary<byte, object> { [1] = _sword });
        Assert.Equal(new[] { _pill }, _view.物品列表.Select(i => i.Id));
    }

    [Fact]
    public void An_items_button_sends_its_id_with_the_last_ecpm()
    {
        Vault(SubEventCode.主神宝库_请求列表, new Dictionary<byte, object> { [1] = new List<object> { Item(_sword, 3) }, [2] = 1 });
        JavaManager.LastEcpmValue = 1.5;
        _view.物品列表[0].按钮.Execute();
        // The operation carries the item id and the JavaManager.LastEcpmValue set before the
        // press.
        Assert.Equal(new[] { $"主神宝库选择物品({_sword}, 1.5)" }, Operations);
    }

    [Fact]
    public void The_detail_upgrade_and_clear_buttons_send_their_operations()
    {
        _view.详情按钮.Execute();
        _view.升级按钮.Execute();
        _view.清空按钮.Execute();
        Assert.Equal(new[] { "主神宝库详情()", "主神宝库升级()", "主神宝库清空()" }, Operations);
    }

    [Fact]
    public void The_page_buttons_set_the_page_and_load_its_node()
    {
        var loaded = new List<string>();
        SignalStream.Get("加载节点", "首页").OnSignal += () => loaded.Add("首页");
        SignalStream.Get("加载节点", "战斗").OnSignal += () => loaded.Add("战斗");

        // Each page button sets 页面 and fires the 加载节点 signal named after that page, so 战斗 is heard
        // before 首页.
        _view.页面2按钮.Execute();
        Assert.Equal(主神底部按钮类型.战斗, _view.页面);
        _view.页面1按钮.Execute();
        Assert.Equal(主神底部按钮类型.首页, _view.页面);
        Assert.Equal(new[] { "战斗", "首页" }, loaded);
    }

    private void Vault(SubEventCode code, Dictionary<byte, object> parameters) => Send(EventCode.SubEvent, code, parameters);

    /// <summary>
    /// Keys: 1 id, 2 type number, 3 quality, always 2 here.
    /// </summary>
    private static Dictionary<byte, object> Item(ObjectId id, int type) => new Dictionary<byte, object> { [1] = id, [2] = type, [3] = 2 };
}
