/*
 * A component whose Start and Update are empty, so attaching it adds no behaviour.
 */
using Hope.Common.Code;
using UnityEngine;

public class UIViewListenerHelper : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}
