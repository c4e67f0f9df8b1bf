/*
 * Turns a click on the attached UIButton into a network operation. Awake adds a pointer-click
 * behaviour and listens to it. On each click, Code is parsed into an OperationEventCode and passed
 * to NetworkFactory. OnDestroy removes the listener and the behaviour again.
 */
using System;
using Doozy.Runtime.Signals;
using Doozy.Runtime.UIManager;
using Doozy.Runtime.UIManager.Components;
using ExitGames.Client.Photon;
using Hope.Common.Code;
using UnityEngine;

[RequireComponent(typeof(UIButton))]
public class SubOperationSender : MonoBehaviour
{
    public string Code;
    private UIButton _button;
    private UIBehaviour _uiBehaviour;

    private void Awake()
    {
        _button = GetComponent<UIButton>();
        if (_button == null)
        {
            Debug.LogErrorFormat("SubOperationSender 按钮不存在 {0}", gameObject.name);
            return;
        }

        _uiBehaviour  = _button.behaviours.AddBehaviour(UIBehaviour.Name.PointerClick);
        _uiBehaviour.Event.AddListener(OnButtonClick);
    }

    private void OnDestroy()
    {
        StopAllCoroutines();
        _uiBehaviour.Event.RemoveAllListeners();
        _button.RemoveBehaviour(UIBehaviour.Name.PointerClick);
    }

    private void OnButtonClick()
    {
        // Enum.Parse throws if Code names no OperationEventCode member, so the string set on the
        // component must match a member name.
        var operation = (OperationEventCode)Enum.Parse(typeof(OperationEventCode), Code);
        Debug.LogFormat("send sub operation {0}", operation);
        NetworkFactory.SendOperationEvent(operation);
    }
}
