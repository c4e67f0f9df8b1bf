/*
 * Holds the top-bar character figures as bindable properties, seeds them with fixed values in
 * OnStart, and sends two network requests each time the view starts showing.
 */
using Hope.Common.Code;
using UnityEngine;
using Peppermint.DataBinding;

public class 修真_顶部角色信息视图 : BaseViewModel<修真_顶部角色信息视图>
{
	/// <summary>
	/// Never set in this class, so it stays false until another caller sets it.
	/// </summary>
	private bool _显示改名界面;

	private int _声望;

	private int _灵石;

	private string _称谓;

	private string _境界;

	private string _名称;

	protected override void OnStart()
	{
		声望 = 123456789;
		灵石 = 987654321;
		称谓 = "无敌大成者";
		境界 = "顶到头了";
		名称 = "牛B金坷垃";
	}

	public bool 显示改名界面
	{
		get => _显示改名界面;
		set => SetProperty(ref _显示改名界面, value, "显示改名界面");
	}

	public int 声望
	{
		get => _声望;
		set => SetProperty(ref _声望, value, "声望");
	}

	public int 灵石
	{
		get => _灵石;
		set => SetProperty(ref _灵石, value, "灵石");
	}

	public string 称谓
	{
		get => _称谓;
		set => SetProperty(ref _称谓, value, "称谓");
	}

	public string 境界
	{
		get => _境界;
		set => SetProperty(ref _境界, value, "境界");
	}

	public string 名称
	{
		get => _名称;
		set => SetProperty(ref _名称, value, "名称");
	}

	public override void OnShowStart()
	{
		Debug.LogFormat("OnShowStart 开始更新游戏登录视图的数据");
		// GetRoleInfo is sent before GetPlayerData; nothing here waits for or reads the replies,
		// so the OnStart values stay until something else sets these properties.
		NetworkFactory.SendOperationEvent(OperationEventCode.GetRoleInfo);
		NetworkFactory.SendOperationEvent(OperationEventCode.GetPlayerData);
	}
}
