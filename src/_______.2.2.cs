/*
 * Declares the 称谓 view model; all five lifecycle hooks are empty, so it exposes no bindable data
 * yet.
 */
using Hope.Common.Code;
using UnityEngine;
using DG.Tweening;
using Peppermint.DataBinding;

public class 修真_称谓视图 : BaseViewModel<修真_称谓视图>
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
