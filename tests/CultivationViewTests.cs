/*
 * Checks the cultivation screens: the bottom tab group, the role info header, screens whose start
 * sets shown values, the bag, and screens with no behaviour beyond showing and hiding. Views come
 * from the Scene base's View and Object helpers, and Operations records what they send.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using PageType = 修真_底部按钮组视图.PageType;

public class CultivationViewTests : Scene
{
    [Fact]
    public void The_bottom_tabs_set_their_page()
    {
        var view = View<修真_底部按钮组视图>();
        Assert.Equal(PageType.页面1, view.CurrentPage);
        var buttons = new[] { view.按钮1, view.按钮2, view.按钮3, view.按钮4, view.按钮5, view.按钮6 };
        // Each button in turn is pressed and the page read after it, so button n must select the
        // n-th PageType in declared order, one button per value.
        Assert.Equal(Enum.GetValues<PageType>(), buttons.Select(b =>
        {
            b.Execute();
            return view.CurrentPage;
        }));
    }

    [Fact]
    public void The_role_info_shows_its_start_values_and_asks_for_role_then_player_data_on_show()
    {
        var view = View<修真_顶部角色信息视图>();
        Assert.Equal((123456789, 987654321, "无敌大成者", "顶到头了", "牛B金坷垃"), (view.声望, view.灵石, view.称谓, view.境界, view.名称));
        // Showing asks for role info before player data, in exactly that order.
        view.OnShowStart();
        Assert.Equal(new[] { "GetRoleInfo()", "GetPlayerData()" }, Operations);
    }

    [Theory]
    [InlineData(typeof(修真_功法视图), "金之守盾所属属性", "土属性")]
    [InlineData(typeof(修真_道场视图), "森林等级", "999")]
    [InlineData(typeof(修真_灵根视图), "土等级", "1388")]
    public void A_screen_shows_the_values_its_start_sets(Type type, string property, string expected)
    {
        var view = Object(type.Name, type).GetComponent<MonoBehaviour>();
        // One frame lets the view's start code set its values; comparing through ToString lets
        // numbers such as 999 and text share one check.
        PlayerLoop.Frame();
        Assert.Equal(expected, type.GetProperty(property).GetValue(view).ToString());
    }

    [Fact]
    public void The_bag_shows_ten_slots_and_five_entries()
    {
        var view = View<修真_背包视图>();
        var slots = new[] { view.武器, view.护甲, view.护手, view.鞋子, view.头盔, view.护肩, view.护腿, view.腰带, view.项链, view.戒指 };
        Assert.Equal("武器 护甲 护手 鞋子 头盔 护肩 护腿 腰带 项链 戒指", string.Join(" ", slots.Select(s => s.装备类型)));
        Assert.Equal(new[] { "飞剑", "护甲" }, slots.Take(2).Select(s => s.图片名));
        // Only the 护甲, 护腿 and 腰带 slots hold no item.
        Assert.Equal(new[] { true, false, true, true, true, true, false, false, true, true }, slots.Select(s => s.是否有物品));
        Assert.Equal(new[] { 3, 4, 99, 25, 183 }, view.背包物品列表.Select(e => e.数量));
        Assert.Equal(new[] { false, true, false, false, false }, view.背包物品列表.Select(e => e.是否选中));
    }

    [Theory]
    [InlineData(typeof(修真_称谓视图))]
    [InlineData(typeof(修真_师门视图))]
    [InlineData(typeof(修真_游历视图))]
    [InlineData(typeof(修真_潜修视图))]
    [InlineData(typeof(修真_炼器师视图))]
    [InlineData(typeof(修真_炼丹师视图))]
    [InlineData(typeof(修真_血脉进化视图))]
    public void An_empty_screen_opens_shows_and_hides(Type type)
    {
        var gameObject = Object(type.Name, type);
        PlayerLoop.Frame();
        // dynamic lets one test call OnShowStart and OnHide on each of the seven types.
        dynamic view = gameObject.GetComponent<MonoBehaviour>();
        view.OnShowStart();
        view.OnHide();
        gameObject.SetActive(false);
        // None of these screens sends an operation while opening, showing, hiding or being
        // deactivated.
        Assert.Empty(Operations);
    }
}
