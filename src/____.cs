/*
 * Adds the mute toggle: the command flips 静音 and sets ExplosionManager's audio switch to its
 * opposite, skipping that when no instance exists.
 */
using BattleManager;
using Hope.Common.Code;
using Hope.Common.Code.Extension;
using Hope.Common.Protocol;
using DG.Tweening;
using Peppermint.DataBinding;
using UnityEngine;
using Debug = UnityEngine.Debug;

public partial class 赏金三国战斗视图
{
    private bool _静音;

    public bool 静音
    {
        get => _静音; 
        set => SetProperty(ref _静音, value);
    }
    
    private ICommand _切换静音按钮;

    /// <summary>
    /// 触发按钮绑定到这个属性，
    /// </summary>
    public ICommand 切换静音按钮
    {
        get => _切换静音按钮;
        set => SetProperty(ref _切换静音按钮, value);
    }
    
    private void 点击切换静音按钮()
    {
        静音 = !静音;
        if(ExplosionManager.Instance != null)
            ExplosionManager.Instance.EnableAudio = !静音;
    }
}
