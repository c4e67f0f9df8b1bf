/*
 * Supplies bindable data for an inventory screen: ten fixed equipment slots and an observable list
 * of bag rows, all of the same nested item type. Each item raises change notifications through
 * SetProperty, so bound UI follows later edits. OnStart is the only hook with a body, and it fills
 * every slot and five list rows with fixed sample values.
 */
using Hope.Common.Code;
using UnityEngine;
using DG.Tweening;
using Peppermint.DataBinding;

public class 修真_背包视图 : BaseViewModel<修真_背包视图>
{
	/// <summary>
	/// One bindable entry, used both for equipment slots and for bag rows; each setter passes its
	/// own property name to SetProperty, and that string must stay equal to the property name for
	/// bindings to match.
	/// </summary>
	public class 背包物品视图 : BindableObject
	{
		private ICommand _按钮;

		private string _标签;

		private string _图片名;

		private int _数量;

		private bool _是否选中;

		private bool _是否有物品;

		private string _物品名;

		private string _物品描述;

		private string _装备类型;

		public ICommand 按钮
		{
			get => _按钮;
			set => SetProperty(ref _按钮, value, "按钮");
		}

		public string 标签
		{
			get => _标签;
			set => SetProperty(ref _标签, value, "标签");
		}

		public string 图片名
		{
			get => _图片名;
			set => SetProperty(ref _图片名, value, "图片名");
		}

		public int 数量
		{
			get => _数量;
			set => SetProperty(ref _数量, value, "数量");
		}

		public bool 是否选中
		{
			get => _是否选中;
			set => SetProperty(ref _是否选中, value, "是否选中");
		}

		public bool 是否有物品
		{
			get => _是否有物品;
			set => SetProperty(ref _是否有物品, value, "是否有物品");
		}

		public string 物品名
		{
			get => _物品名;
			set => SetProperty(ref _物品名, value, "物品名");
		}

		public string 物品描述
		{
			get => _物品描述;
			set => SetProperty(ref _物品描述, value, "物品描述");
		}

		public string 装备类型
		{
			get => _装备类型;
			set => SetProperty(ref _装备类型, value, "装备类型");
		}
	}

	/// <summary>
	/// Slots exist from construction, so OnStart can write to them directly; replacing a slot
	/// through this auto-property setter raises no change notification, unlike setting fields on
	/// the item.
	/// </summary>
	public 背包物品视图 武器 { get; set; } = new 背包物品视图();

	public 背包物品视图 护甲 { get; set; } = new 背包物品视图();

	public 背包物品视图 护手 { get; set; } = new 背包物品视图();

	public 背包物品视图 鞋子 { get; set; } = new 背包物品视图();

	public 背包物品视图 头盔 { get; set; } = new 背包物品视图();

	public 背包物品视图 护肩 { get; set; } = new 背包物品视图();

	public 背包物品视图 护腿 { get; set; } = new 背包物品视图();

	public 背包物品视图 腰带 { get; set; } = new 背包物品视图();

	public 背包物品视图 项链 { get; set; } = new 背包物品视图();

	public 背包物品视图 戒指 { get; set; } = new 背包物品视图();

	/// <summary>
	/// Get-only, so the list instance never changes; rows come and go through the list itself.
	/// </summary>
	public ObservableList<背包物品视图> 背包物品列表 { get; } = new ObservableList<背包物品视图>();

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	/// <summary>
	/// Slots keep 标签, 数量, 物品名, 物品描述 and 按钮 at defaults (null or 0); 护甲, 护腿 and 腰带 are marked empty,
	/// the other seven filled.
	/// </summary>
	protected override void OnStart()
	{
		武器.图片名 = "飞剑";
		武器.装备类型 = "武器";
		武器.是否有物品 = true;
		护甲.图片名 = "护甲";
		护甲.装备类型 = "护甲";
		护甲.是否有物品 = false;
		护手.图片名 = "护手";
		护手.装备类型 = "护手";
		护手.是否有物品 = true;
		鞋子.图片名 = "鞋子";
		鞋子.装备类型 = "鞋子";
		鞋子.是否有物品 = true;
		头盔.图片名 = "头盔";
		头盔.装备类型 = "头盔";
		头盔.是否有物品 = true;
		护肩.图片名 = "护肩";
		护肩.装备类型 = "护肩";
		护肩.是否有物品 = true;
		护腿.图片名 = "护腿";
		护腿.装备类型 = "护腿";
		护腿.是否有物品 = false;
		腰带.图片名 = "腰带";
		腰带.装备类型 = "腰带";
		腰带.是否有物品 = false;
		戒指.图片名 = "戒指";
		戒指.装备类型 = "戒指";
		戒指.是否有物品 = true;
		项链.图片名 = "项链";
		项链.装备类型 = "项链";
		项链.是否有物品 = true;
		背包物品视图 背包物品视图1 = new 背包物品视图();
		背包物品视图 背包物品视图2 = new 背包物品视图();
		背包物品视图 背包物品视图3 = new 背包物品视图();
		背包物品视图 背包物品视图4 = new 背包物品视图();
		背包物品视图 背包物品视图5 = new 背包物品视图();
		// Rows join the list before their fields are set, so the later assignments raise each
		// row's own change notifications rather than list notifications.
		背包物品列表.Add(背包物品视图1);
		背包物品列表.Add(背包物品视图2);
		背包物品列表.Add(背包物品视图3);
		背包物品列表.Add(背包物品视图4);
		背包物品列表.Add(背包物品视图5);
		背包物品视图1.数量 = 3;
		背包物品视图2.数量 = 4;
		背包物品视图3.数量 = 99;
		背包物品视图4.数量 = 25;
		背包物品视图5.数量 = 183;
		背包物品视图1.标签 = "一阶";
		背包物品视图2.标签 = "二阶";
		背包物品视图3.标签 = "三阶";
		背包物品视图4.标签 = "四阶";
		背包物品视图5.标签 = "顶级";
		背包物品视图1.是否选中 = false;
		背包物品视图2.是否选中 = true;
		背包物品视图3.是否选中 = false;
		背包物品视图4.是否选中 = false;
		背包物品视图5.是否选中 = false;
		// Only row 2 is both selected and marked as holding an item; rows 1, 3, 4 and 5 are
		// neither.
		背包物品视图1.是否有物品 = false;
		背包物品视图2.是否有物品 = true;
		背包物品视图3.是否有物品 = false;
		背包物品视图4.是否有物品 = false;
		背包物品视图5.是否有物品 = false;
		背包物品视图1.图片名 = "七叶莲";
		背包物品视图2.图片名 = "七霞莲";
		背包物品视图3.图片名 = "乌石";
		背包物品视图4.图片名 = "云精石";
		背包物品视图5.图片名 = "兰青";
	}

	public override void OnShowStart()
	{
	}

	public void OnHide()
	{
	}
}
