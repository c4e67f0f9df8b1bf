/*
 * Exposes bindable numbers for a 灵根 screen: a 聚灵阵 level, the 灵气 stock and cap, three material
 * totals, and for each of 金, 木, 水, 火, 土 a bonus, a level and the 灵气 needed to upgrade. Each
 * property sets its field through SetProperty so bound views update. OnStart fills all 21 fields
 * with fixed sample values; the other hooks are empty.
 */
using Hope.Common.Code;
using UnityEngine;
using DG.Tweening;
using Peppermint.DataBinding;

public class 修真_灵根视图 : BaseViewModel<修真_灵根视图>
{
	private int _聚灵阵等级;
	/// <summary>
	/// Not clamped to 灵气储量上限 here; with OnStart's values the stock is 252 of 999999.
	/// </summary>
	private int _灵气储量;
	private int _灵气储量上限;
	private int _木头总量;
	private int _石矿石总量;
	private int _铁矿石总量;
	/// <summary>
	/// The element groups run in the same order 金, 木, 水, 火, 土 across bonus, level and upgrade-cost
	/// fields, so a change to one element touches three places.
	/// </summary>
	private int _金属性加成;
	private int _木属性加成;
	private int _水属性加成;
	private int _火属性加成;
	private int _土属性加成;
	private int _金等级;
	private int _木等级;
	private int _水等级;
	private int _火等级;
	private int _土等级;
	/// <summary>
	/// Nothing compares these costs with 灵气储量: with 252 stored, every sample cost from 555 to 999
	/// exceeds the stock, and no flag here reflects that.
	/// </summary>
	private int _金升级所需灵气;
	private int _木升级所需灵气;
	private int _水升级所需灵气;
	private int _火升级所需灵气;
	private int _土升级所需灵气;

	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	protected override void OnStart()
	{
		聚灵阵等级 = 238;
		灵气储量 = 252;
		灵气储量上限 = 999999;
		木头总量 = 999999;
		石矿石总量 = 888888;
		铁矿石总量 = 777777;
		金属性加成 = 250;
		木属性加成 = 180;
		水属性加成 = 320;
		火属性加成 = 450;
		土属性加成 = 222;
		金等级 = 48;
		木等级 = 28;
		水等级 = 68;
		火等级 = 128;
		// Levels are plain ints with no upper bound here; 土 starts at 1388 while the other four
		// stay at 128 or below.
		土等级 = 1388;
		金升级所需灵气 = 999;
		木升级所需灵气 = 888;
		水升级所需灵气 = 777;
		火升级所需灵气 = 666;
		土升级所需灵气 = 555;
	}

	public int 聚灵阵等级
	{
		get => _聚灵阵等级;
		set => SetProperty(ref _聚灵阵等级, value, "聚灵阵等级");
	}

	public int 灵气储量
	{
		get => _灵气储量;
		set => SetProperty(ref _灵气储量, value, "灵气储量");
	}

	public int 灵气储量上限
	{
		get => _灵气储量上限;
		set => SetProperty(ref _灵气储量上限, value, "灵气储量上限");
	}

	public int 木头总量
	{
		get => _木头总量;
		set => SetProperty(ref _木头总量, value, "木头总量");
	}

	public int 石矿石总量
	{
		get => _石矿石总量;
		set => SetProperty(ref _石矿石总量, value, "石矿石总量");
	}

	public int 铁矿石总量
	{
		get => _铁矿石总量;
		set => SetProperty(ref _铁矿石总量, value, "铁矿石总量");
	}

	public int 金属性加成
	{
		get => _金属性加成;
		set => SetProperty(ref _金属性加成, value, "金属性加成");
	}

	public int 木属性加成
	{
		get => _木属性加成;
		set => SetProperty(ref _木属性加成, value, "木属性加成");
	}

	public int 水属性加成
	{
		get => _水属性加成;
		set => SetProperty(ref _水属性加成, value, "水属性加成");
	}

	public int 火属性加成
	{
		get => _火属性加成;
		set => SetProperty(ref _火属性加成, value, "火属性加成");
	}

	public int 土属性加成
	{
		get => _土属性加成;
		set => SetProperty(ref _土属性加成, value, "土属性加成");
	}

	public int 金等级
	{
		get => _金等级;
		set => SetProperty(ref _金等级, value, "金等级");
	}

	public int 木等级
	{
		get => _木等级;
		set => SetProperty(ref _木等级, value, "木等级");
	}

	public int 水等级
	{
		get => _水等级;
		set => SetProperty(ref _水等级, value, "水等级");
	}

	public int 火等级
	{
		get => _火等级;
		set => SetProperty(ref _火等级, value, "火等级");
	}

	public int 土等级
	{
		get => _土等级;
		set => SetProperty(ref _土等级, value, "土等级");
	}

	public int 金升级所需灵气
	{
		get => _金升级所需灵气;
		set => SetProperty(ref _金升级所需灵气, value, "金升级所需灵气");
	}

	public int 木升级所需灵气
	{
		get => _木升级所需灵气;
		set => SetProperty(ref _木升级所需灵气, value, "木升级所需灵气");
	}

	public int 水升级所需灵气
	{
		get => _水升级所需灵气;
		set => SetProperty(ref _水升级所需灵气, value, "水升级所需灵气");
	}

	public int 火升级所需灵气
	{
		get => _火升级所需灵气;
		set => SetProperty(ref _火升级所需灵气, value, "火升级所需灵气");
	}

	public int 土升级所需灵气
	{
		get => _土升级所需灵气;
		set => SetProperty(ref _土升级所需灵气, value, "土升级所需灵气");
	}

	public override void OnShowStart()
	{
	}

	public void OnHide()
	{
	}
}
