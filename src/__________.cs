/*
 * Keeps a 主神宝库 item list in step with network sub-events and drives the 主神 bottom buttons.
 * OnEnable subscribes three handlers and OnDisable unsubscribes them, so updates arrive only while
 * the object is enabled. A list event replaces 物品列表 and 空间等级, an add event appends one item, and a
 * delete event removes the item with the matching Id. Each item's command sends its Id with
 * JavaManager.LastEcpmValue. The detail, upgrade and clear buttons send fixed operation codes. The
 * two page buttons set 页面 and send a 加载节点 signal.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Doozy.Runtime.Signals;
using ExitGames.Client.Photon;
using MongoDB.Bson;
using Peppermint.DataBinding;
using Hope.Common.Code;
using Hope.Common.Protocol;
using UnityEngine;

public class 主神_底部按钮组视图 : BaseViewModel<主神_底部按钮组视图>
{
    private void OnEnable()
    {
        NetworkFactory.AddSubEventListener(SubEventCode.主神宝库_请求列表,On主神宝库_请求列表);
        NetworkFactory.AddSubEventListener(SubEventCode.主神宝库_删除物资,On主神宝库_删除物资);
        NetworkFactory.AddSubEventListener(SubEventCode.主神宝库_添加物资,On主神宝库_添加物资);
    }

    private void On主神宝库_添加物资(EventData response)
    {
        // Keys 1, 2 and 3 carry Id, item type and quality, the same layout each entry of the list
        // event uses. 名字 is the item type's enum name as text.
        GameUtils.TryReadDic(response.Parameters,(byte)1,out ObjectId itemId);
        GameUtils.TryReadDic(response.Parameters,(byte)2,out SmartAdTypeCode itemType);
        GameUtils.TryReadDic(response.Parameters,(byte)3,out QualityTypeCode quality);
        var vm = new ItemViewModel()
        {
            Id = itemId,
            名字 = itemType.ToString(),
            品质 = quality
        };
        // The command captures vm itself, so a click sends this item's Id even after other items
        // are added or removed.
        vm.按钮 = new DelegateCommand(()=>点击物品(vm));
        物品列表.Add(vm);
    }

    private void On主神宝库_删除物资(EventData response)
    {
        GameUtils.TryReadDic(response.Parameters,(byte)1,out ObjectId id);
        // Only the first item with this Id is removed. An Id not in the list leaves the list
        // unchanged.
        var item =物品列表.FirstOrDefault(p=>p.Id==id);
        if (item != null)
        {
            物品列表.Remove(item);
        }
    }

    private void OnDisable()
    {
        NetworkFactory.RemoveSubEventListener(SubEventCode.主神宝库_请求列表,On主神宝库_请求列表);
        NetworkFactory.RemoveSubEventListener(SubEventCode.主神宝库_删除物资,On主神宝库_删除物资);
        NetworkFactory.RemoveSubEventListener(SubEventCode.主神宝库_添加物资,On主神宝库_添加物资);
    }

    private void On主神宝库_请求列表(EventData response)
    {
        // Key 1 holds the entries, each read with the same keys as the add event, and key 2 holds
        // the storage level.
        GameUtils.TryReadDic(response.Parameters,(byte)1,out IList valueList);
        GameUtils.TryReadDic(response.Parameters,(byte)2,out int storageLevel);
        // Clearing first makes this a full replacement, so items from earlier add events do not
        // survive a fresh list.
        物品列表.Clear();
        // The foreach casts each element to Dictionary<byte, object>, so an element of any other
        // type throws InvalidCastException.
        foreach (Dictionary<byte, object> valuePair in valueList)
        {
            GameUtils.TryReadDic(valuePair,(byte)1,out ObjectId itemId);
            GameUtils.TryReadDic(valuePair,(byte)2,out SmartAdTypeCode itemType);
            GameUtils.TryReadDic(valuePair,(byte)3,out QualityTypeCode quality);
            Debug.LogFormat("主神宝库,{0},{1}",itemId,quality);
            var vm = new ItemViewModel() { Id = itemId, 名字 = itemType.ToString(),品质 = quality };
            vm.按钮 = new DelegateCommand(()=>点击物品(vm));
            物品列表.Add(vm);
        }

        空间等级 =  storageLevel;
    }

    private void 点击物品(ItemViewModel vm)
    {
        // Besides the item's Id, it sends LastEcpmValue as read at the moment of the click, not
        // when the item was created.
        NetworkFactory.SendOperationEvent(OperationEventCode.主神宝库选择物品,vm.Id,JavaManager.LastEcpmValue);
    }

    protected override void OnStart()
    {
        详情按钮 = new DelegateCommand(点击详情按钮);
        升级按钮 = new DelegateCommand(点击升级按钮);
        清空按钮 = new DelegateCommand(点击清空按钮);
        页面1按钮  = new DelegateCommand(()=>点击页面切换(主神底部按钮类型.首页));
        页面2按钮 = new DelegateCommand(()=>点击页面切换(主神底部按钮类型.战斗));
        页面 = 主神底部按钮类型.首页;
    }

    /// <summary>
    /// Only 首页 and 战斗 send a 加载节点 signal, with a matching node name. Any other value only sets 页面.
    /// </summary>
    private void 点击页面切换(主神底部按钮类型 t)
    {
        页面 = t;
        if (t == 主神底部按钮类型.首页)
        {
            Signal.Send("加载节点","首页");
        }
        else if (t ==  主神底部按钮类型.战斗)
        {
            Signal.Send("加载节点","战斗");
        }
    }

    private 主神底部按钮类型 _页面;

    public 主神底部按钮类型 页面
    {
        get => _页面;
        set => SetProperty(ref _页面, value);
    }

    private void 点击清空按钮()
    {
        NetworkFactory.SendOperationEvent(OperationEventCode.主神宝库清空);
    }

    private void 点击升级按钮()
    {
        NetworkFactory.SendOperationEvent(OperationEventCode.主神宝库升级);
    }

    private void 点击详情按钮()
    {
        NetworkFactory.SendOperationEvent(OperationEventCode.主神宝库详情);
    }

    private ICommand _详情按钮;

    public ICommand 详情按钮
    {
        get => _详情按钮;
        set => SetProperty(ref _详情按钮, value);
    }

    private ICommand _升级按钮;

    public ICommand 升级按钮
    {
        get => _升级按钮;
        set => SetProperty(ref _升级按钮, value);
    }

    private ICommand _清空按钮;

    public ICommand 清空按钮
    {
        get => _清空按钮;
        set => SetProperty(ref _清空按钮, value);
    }

    public class ItemViewModel : BindableObject
    {
        /// <summary>
        /// A plain field, not a bound property. It is the key for matching delete events and the
        /// value sent when the item is chosen.
        /// </summary>
        public ObjectId Id;
        
        private string _名字;

        public string 名字
        {
            get => _名字;
            set => SetProperty(ref _名字, value);
        }
        private QualityTypeCode _品质;

        public QualityTypeCode 品质
        {
            get => _品质;
            set => SetProperty(ref _品质, value);
        }
        private ICommand _按钮;

        public ICommand 按钮
        {
            get => _按钮;
            set => SetProperty(ref _按钮, value);
        }
    }
    private int _空间等级;

    public int 空间等级
    {
        get => _空间等级;
        set => SetProperty(ref _空间等级, value);
    }

    /// <summary>
    /// Get-only and created once, so the handlers clear and fill this same instance and bindings
    /// keep pointing at it.
    /// </summary>
    public ObservableList<ItemViewModel> 物品列表 { get; } = new ObservableList<ItemViewModel>();

    private ICommand _页面1按钮;

    public ICommand 页面1按钮
    {
        get => _页面1按钮;
        set => SetProperty(ref _页面1按钮, value);
    }
    private ICommand _页面2按钮;

    public ICommand 页面2按钮
    {
        get => _页面2按钮;
        set => SetProperty(ref _页面2按钮, value);
    }
    public override void OnShowStart()
    {
    }
}
