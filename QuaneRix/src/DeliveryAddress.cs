namespace QuaneRix
{
    /// <summary>
    /// Delivery address of a customer or shop: the same fields as an Address.
    /// </summary>
    public class DeliveryAddress : Address
    {
    }
}
