/*
 * Declares the 炼器师 view model with every lifecycle hook empty, so it currently binds no data.
 */
using Hope.Common.Code;
using UnityEngine;
using DG.Tweening;
using Peppermint.DataBinding;

public class 修真_炼器师视图 : BaseViewModel<修真_炼器师视图>
{
	private void OnEnable()
	{
	}

	private void OnDisable()
	{
	}

	protected override void OnStart()
	{
	}

	public override void OnShowStart()
	{
	}

	public void OnHide()
	{
	}
}
