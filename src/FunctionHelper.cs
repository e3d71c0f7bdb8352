/*
 * Coroutine body that waits the given scaled seconds, then runs the action once.
 */
using UnityEngine;
using System.Collections;
using System;

public static class FunctionHelper
{
    public static IEnumerator WaitAndDo(float time, Action action)
    {
        yield return new WaitForSeconds(time);
        action();
    }
}
