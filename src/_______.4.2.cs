/*
 * Holds bindable figures for a 道场 screen: a 道童 count, a float progress value, and four sites (稻田,
 * 森林, 石矿, 铁矿), each with a level, a stored-amount pair, an output, a full flag, and an assigned
 * and maximum 道童 count. Every property routes through SetProperty so bound UI sees changes. Only
 * OnStart has a body, and it fills all thirty fields with fixed sample numbers.
 */
using Hope.Common.Code;
using UnityEngine;
using DG.Tweening;
using Peppermint.DataBinding;

public class 修真_道场视图 : BaseViewModel<修真_道场视图>
{
	private int _道童数量;

	/// <summary>
	/// Float unlike the int fields; OnStart sets it to 0.5f, and this class neither clamps it nor
	/// derives it from other values.
	/// </summary>
	private float _道场进度条;

	/// <summary>
	/// The forest level is named 等级 while the other three sites use 级别; bindings must use each
	/// property's exact name.
	/// </summary>
	private int _森林等级;

	private int _稻田级别;

	private int _石矿级别;

	private int _铁矿级别;

	/// <summary>
	/// Nothing here keeps 储量最小值 at or below 储量最大值, or 道童上场量 at or below 道童上限; OnStart's values
	/// happen to satisfy both, e.g. 稻田 123456 ≤ 654321 and 18 ≤ 199.
	/// </summary>
	private int _稻田储量最小值;

	private int _稻田储量最大值;

	private int _稻田产量;

	/// <summary>
	/// 是否满仓 is set on its own and not computed from the stored amounts: 森林 is flagged full at
	/// 111111 of 222222, while 稻田 is not full at 123456 of 654321.
	/// </summary>
	private bool _稻田是否满仓;

	private int _稻田道童上场量;

	private int _稻田道童上限;

	private int _森林储量最小值;

	private int _森林储量最大值;

	private int _森林产量;

	private bool _森林是否满仓;

	private int _森林道童上场量;

	private int _森林道童上限;

	private int _石矿储量最小值;

	private int _石矿储量最大值;

	private int _石矿产量;

	private bool _石矿是否满仓;

	private int _石矿道童上场量;

	private int _石矿道童上限;

	private int _铁矿储量最小值;

	private int _铁矿储量最大值;

	private int _铁矿产量;

	private bool _铁矿是否满仓;

	private int _铁矿道童上场量;

	private int _铁矿道童上限;

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	protected override void OnStart()
	{
		// Assignments go through the properties, not the backing fields, so each raises a change
		// notification; writing the fields directly would leave already bound UI showing the old
		// value.
		道童数量 = 123456;
		道场进度条 = 0.5f;
		稻田级别 = 888;
		稻田储量最小值 = 123456;
		稻田储量最大值 = 654321;
		稻田产量 = 125;
		稻田是否满仓 = false;
		稻田道童上场量 = 18;
		稻田道童上限 = 199;
		森林等级 = 999;
		森林储量最小值 = 111111;
		森林储量最大值 = 222222;
		森林产量 = 126;
		森林是否满仓 = true;
		森林道童上场量 = 88;
		森林道童上限 = 187;
		石矿级别 = 777;
		石矿储量最小值 = 333333;
		石矿储量最大值 = 444444;
		石矿产量 = 999;
		石矿是否满仓 = true;
		石矿道童上场量 = 26;
		石矿道童上限 = 200;
		// 铁矿 repeats the 石矿 stored amounts, output and 道童 figures and differs only in level and
		// full flag.
		铁矿级别 = 666;
		铁矿储量最小值 = 333333;
		铁矿储量最大值 = 444444;
		铁矿产量 = 999;
		铁矿是否满仓 = false;
		铁矿道童上场量 = 26;
		铁矿道童上限 = 200;
	}

	/// <summary>
	/// Independent of the per-site 上场量 values; the four sample values sum to 158, far below 123456,
	/// and nothing here compares them.
	/// </summary>
	public int 道童数量
	{
		get => _道童数量;
		set => SetProperty(ref _道童数量, value, "道童数量");
	}

	public float 道场进度条
	{
		get => _道场进度条;
		set => SetProperty(ref _道场进度条, value, "道场进度条");
	}

	public int 森林等级
	{
		get => _森林等级;
		set => SetProperty(ref _森林等级, value, "森林等级");
	}

	public int 稻田级别
	{
		get => _稻田级别;
		set => SetProperty(ref _稻田级别, value, "稻田级别");
	}

	public int 石矿级别
	{
		get => _石矿级别;
		set => SetProperty(ref _石矿级别, value, "石矿级别");
	}

	public int 铁矿级别
	{
		get => _铁矿级别;
		set => SetProperty(ref _铁矿级别, value, "铁矿级别");
	}

	public int 稻田储量最小值
	{
		get => _稻田储量最小值;
		set => SetProperty(ref _稻田储量最小值, value, "稻田储量最小值");
	}

	public int 稻田储量最大值
	{
		get => _稻田储量最大值;
		set => SetProperty(ref _稻田储量最大值, value, "稻田储量最大值");
	}

	public int 稻田产量
	{
		get => _稻田产量;
		set => SetProperty(ref _稻田产量, value, "稻田产量");
	}

	public bool 稻田是否满仓
	{
		get => _稻田是否满仓;
		set => SetProperty(ref _稻田是否满仓, value, "稻田是否满仓");
	}

	public int 稻田道童上场量
	{
		get => _稻田道童上场量;
		set => SetProperty(ref _稻田道童上场量, value, "稻田道童上场量");
	}

	public int 稻田道童上限
	{
		get => _稻田道童上限;
		set => SetProperty(ref _稻田道童上限, value, "稻田道童上限");
	}

	public int 森林储量最小值
	{
		get => _森林储量最小值;
		set => SetProperty(ref _森林储量最小值, value, "森林储量最小值");
	}

	public int 森林储量最大值
	{
		get => _森林储量最大值;
		set => SetProperty(ref _森林储量最大值, value, "森林储量最大值");
	}

	public int 森林产量
	{
		get => _森林产量;
		set => SetProperty(ref _森林产量, value, "森林产量");
	}

	public bool 森林是否满仓
	{
		get => _森林是否满仓;
		set => SetProperty(ref _森林是否满仓, value, "森林是否满仓");
	}

	public int 森林道童上场量
	{
		get => _森林道童上场量;
		set => SetProperty(ref _森林道童上场量, value, "森林道童上场量");
	}

	public int 森林道童上限
	{
		get => _森林道童上限;
		set => SetProperty(ref _森林道童上限, value, "森林道童上限");
	}

	public int 石矿储量最小值
	{
		get => _石矿储量最小值;
		set => SetProperty(ref _石矿储量最小值, value, "石矿储量最小值");
	}

	public int 石矿储量最大值
	{
		get => _石矿储量最大值;
		set => SetProperty(ref _石矿储量最大值, value, "石矿储量最大值");
	}

	public int 石矿产量
	{
		get => _石矿产量;
		set => SetProperty(ref _石矿产量, value, "石矿产量");
	}

	public bool 石矿是否满仓
	{
		get => _石矿是否满仓;
		set => SetProperty(ref _石矿是否满仓, value, "石矿是否满仓");
	}

	public int 石矿道童上场量
	{
		get => _石矿道童上场量;
		set => SetProperty(ref _石矿道童上场量, value, "石矿道童上场量");
	}

	public int 石矿道童上限
	{
		get => _石矿道童上限;
		set => SetProperty(ref _石矿道童上限, value, "石矿道童上限");
	}

	public int 铁矿储量最小值
	{
		get => _铁矿储量最小值;
		set => SetProperty(ref _铁矿储量最小值, value, "铁矿储量最小值");
	}

	public int 铁矿储量最大值
	{
		get => _铁矿储量最大值;
		set => SetProperty(ref _铁矿储量最大值, value, "铁矿储量最大值");
	}

	public int 铁矿产量
	{
		get => _铁矿产量;
		set => SetProperty(ref _铁矿产量, value, "铁矿产量");
	}

	public bool 铁矿是否满仓
	{
		get => _铁矿是否满仓;
		set => SetProperty(ref _铁矿是否满仓, value, "铁矿是否满仓");
	}

	public int 铁矿道童上场量
	{
		get => _铁矿道童上场量;
		set => SetProperty(ref _铁矿道童上场量, value, "铁矿道童上场量");
	}

	public int 铁矿道童上限
	{
		get => _铁矿道童上限;
		set => SetProperty(ref _铁矿道童上限, value, "铁矿道童上限");
	}

	public override void OnShowStart()
	{
	}

	public void OnHide()
	{
	}
}
