using Peppermint.DataBinding;

/// <summary>
/// The top messages on show. A message's object fades, then takes it out through Remove.
/// </summary>
public static class 顶部冒泡消息视图
{
    public static ObservableList<MessageViewModel> 消息列表 { get; } = new ObservableList<MessageViewModel>();

    public static void Remove(MessageViewModel message) => 消息列表.Remove(message);

    public class MessageViewModel : BindableObject
    {
    }
}
