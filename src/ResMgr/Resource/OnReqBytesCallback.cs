/*
 * Declares a callback delegate that takes one string and returns nothing.
 */
namespace ResMgr.Resource
{
    public delegate void OnReqBytesCallback(string szText);
}
