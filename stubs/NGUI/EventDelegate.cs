// Stands in for NGUI's EventDelegate: a method of a MonoBehaviour called by name.
using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

public class EventDelegate
{
    private readonly MonoBehaviour mTarget;
    private readonly string mMethodName;

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        mTarget = target;
        mMethodName = methodName;
    }

    // Calls the parameterless method (of any access, declared on the type or a base); a destroyed
    // target is skipped.
    public bool Execute()
    {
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
