/*
 * A BaseViewModel subclass with empty enable, disable, start, show and hide hooks, adding no state
 * or behaviour of its own.
 */
using Doozy.Runtime.Signals;
using Peppermint.DataBinding;
using Hope.Common.Code;
using Hope.Common.Protocol;
using ExitGames.Client.Photon;
using UnityEngine;

public class 修真_游历视图 : BaseViewModel<修真_游历视图>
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
