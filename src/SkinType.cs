/// <summary>
/// How a skin is obtained; the value is ShopData.type and PagingData.pagingType.
/// </summary>
public enum SkinType
{
    Gold = 0,
    Level = 1,
    VIP = 2
}
