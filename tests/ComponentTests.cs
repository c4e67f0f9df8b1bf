/*
 * Drives components and the JSON converter through the Scene base: Object builds a GameObject with
 * the given components, Operations records each sent operation as a call string, and PlayerLoop
 * advances simulated time. Each test sets inputs, clicks or runs frames, then checks that record,
 * the components or shared lists.
 */
using System;
using System.Linq;
using Doozy.Runtime.UIManager.Components;
using Peppermint.DataBinding;
using UnityEngine;
using Xunit;
using MessageViewModel = 顶部冒泡消息视图.MessageViewModel;

public class ComponentTests : Scene
{
    [Fact]
    public void SubOperationSender_sends_the_operation_its_code_names_throws_on_another_and_is_removed_with_its_click()
    {
        var sender = Object("button", typeof(SubOperationSender)).GetComponent<SubOperationSender>();
        var button = sender.GetComponent<UIButton>();
        // A code naming an operation is sent with no arguments on click, recorded as 主神宝库升级().
        sender.Code = "主神宝库升级";
        button.Click();
        Assert.Equal(new[] { "主神宝库升级()" }, Operations);

        // A code matching no operation makes the click throw instead of sending anything.
        sender.Code = "主神宝库";
        Assert.Throws<ArgumentException>(button.Click);

        sender.Code = "主神宝库升级";
        // Destroying the sender removes its click handling, so the list keeps only the first
        // entry.
        UnityEngine.Object.Destroy(sender);
        button.Click();
        Assert.Single(Operations);
    }

    [Fact]
    public void A_top_message_waits_fades_then_is_removed_from_the_top_messages()
    {
        var message = new MessageViewModel();
        // The message goes into the static 消息列表 shared by all top messages; the component is
        // expected to take it out when its fade ends.
        顶部冒泡消息视图.消息列表.Add(message);
        var top = Object("top", typeof(DataContext), typeof(CanvasGroup));
        top.GetComponent<DataContext>().Source = message;
        var fade = top.AddComponent<TopAutoDestroy>();
        (fade.delay, fade.second, fade.endValue) = (0.5f, 1f, 0.2f);
        var canvas = top.GetComponent<CanvasGroup>();

        // Delay 0.5, fade 1 s, end 0.2: at 0.45 s the fade has not begun; at 1.05 s it is 0.55 s
        // in, so alpha sits between its ends; at 1.65 s it ended at 1.5 s, so alpha is 0.2 and the
        // message has left 消息列表.
        PlayerLoop.Run(0.45f);
        Assert.Equal(1f, canvas.alpha);
        PlayerLoop.Run(0.6f);
        Assert.InRange(canvas.alpha, 0.3f, 0.9f);
        Assert.Contains(message, 顶部冒泡消息视图.消息列表);
        PlayerLoop.Run(0.6f);
        Assert.Equal(0.2f, canvas.alpha, 3);
        Assert.DoesNotContain(message, 顶部冒泡消息视图.消息列表);
    }

    [Fact]
    public void A_top_message_without_a_CanvasGroup_is_destroyed_once_its_delay_is_over()
    {
        var top = Object("top", typeof(TopAutoDestroy));
        // Without a CanvasGroup the component survives 0.45 s and is gone by 0.55 s, so its
        // default delay falls between the two.
        PlayerLoop.Run(0.45f);
        Assert.NotNull(top.GetComponent<TopAutoDestroy>());
        PlayerLoop.Run(0.1f);
        Assert.Null(top.GetComponent<TopAutoDestroy>());
    }

    [Fact]
    public void UIViewListenerHelper_runs_and_changes_nothing()
    {
        var helper = Object("helper", typeof(UIViewListenerHelper));
        PlayerLoop.Run(0.1f);
        Assert.NotNull(helper.GetComponent<UIViewListenerHelper>());
        Assert.Empty(Operations);
    }

    [Fact]
    public void ConvertToSingle_gives_the_attributes_and_a_new_T_for_a_null_reply_or_missing_data()
    {
        var reward = WebModelConverter.ConvertToSingle<Reward>("{\"data\":{\"attributes\":{\"name\":\"灵石\",\"count\":3}}}");
        Assert.Equal(("灵石", 3), (reward.name, reward.count));
        // A null reply or one without data yields a new Reward whose name is still null.
        Assert.Null(WebModelConverter.ConvertToSingle<Reward>("null").name);
        Assert.Null(WebModelConverter.ConvertToSingle<Reward>("{}").name);
    }

    [Fact]
    public void ConvertToList_gives_every_items_attributes_in_order_and_an_empty_list_for_a_null_reply_or_missing_data()
    {
        // Each array item's attributes become one entry, in array order.
        var rewards = WebModelConverter.ConvertToList<Reward>("{\"data\":[{\"attributes\":{\"name\":\"灵石\"}},{\"attributes\":{\"name\":\"木头\"}}]}");
        Assert.Equal(new[] { "灵石", "木头" }, rewards.Select(r => r.name));
        Assert.Empty(WebModelConverter.ConvertToList<Reward>("null"));
        Assert.Empty(WebModelConverter.ConvertToList<Reward>("{}"));
    }

    public class Reward
    {
        public string name;
        public int count;
    }
}
