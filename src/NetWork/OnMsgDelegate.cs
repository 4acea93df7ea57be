/*
 * Declares the delegate type for a handler that takes one untyped object.
 */
namespace NetWork
{
    public delegate void OnMsgDelegate(object obj);
}
