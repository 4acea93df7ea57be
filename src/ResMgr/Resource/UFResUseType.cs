/*
 * Declares a two-member enum whose values are 0 and 1.
 */
namespace ResMgr.Resource
{
    public enum UFResUseType
    {
        UFRS_CacheResourceAB,
        UFRS_CacheTextureAsset,
    }
}
