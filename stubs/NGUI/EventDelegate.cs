// Stands in for NGUI's EventDelegate: a callback, or a method of a MonoBehaviour called by name.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    private readonly Callback mCallback;
    private readonly MonoBehaviour mTarget;
    private readonly string mMethodName;

    public EventDelegate(Callback call) { mCallback = call; }

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
    }

    // Calls the parameterless method (of any access, declared on the type or a base); a destroyed
    // target is skipped.
    public bool Execute()
    {
        if (mCallback != null)
        {
            mCallback();
            return true;
        }
        if (mTarget == null || string.IsNullOrEmpty(mMethodName)) return false;
        const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        for (Type t = mTarget.GetType(); t != null; t = t.BaseType)
        {
            MethodInfo method = t.GetMethod(mMethodName, flags, null, Type.EmptyTypes, null);
            if (method == null) continue;
            try
            {
                method.Invoke(mTarget, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
        Debug.LogError("EventDelegate: " + mTarget.GetType().Name + " has no method " + mMethodName + "()");
        return false;
    }
}
