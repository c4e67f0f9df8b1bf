/*
 * Fades a bubble message and then removes its view model. Start waits delay seconds, then uses
 * DOTween to fade the CanvasGroup to endValue alpha over second seconds. When the fade ends, the
 * DataContext source is removed through 顶部冒泡消息视图.Remove. Without a CanvasGroup, the object is
 * destroyed at once.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Doozy.Runtime.Signals;
using UnityEngine;

public class TopAutoDestroy : MonoBehaviour
{
    public float second =0.5f;
    public float endValue =0.5f;
    public float delay =0.5f;
    private void Awake()
    {
    }

    void Start()
    {
        StartCoroutine(StartFade());
    }

    void OnComplete()
    {
        if (gameObject != null)
        {
            顶部冒泡消息视图.Remove((顶部冒泡消息视图.MessageViewModel)GetComponent<Peppermint.DataBinding.DataContext>().Source);
        }
    }

    IEnumerator StartFade()
    {
        yield return new WaitForSeconds(delay);
        CanvasGroup canvas = GetComponent<CanvasGroup>();
        if (canvas == null)
        {
            Destroy(gameObject);
            yield break;
        }
        canvas.DOFade(endValue,second).OnComplete(OnComplete);
    }
}
