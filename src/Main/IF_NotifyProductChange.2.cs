/*
 * Lets an implementer receive ZENDADORProductInfo values through NewZENDADORProduct.
 */
namespace Main
{
    interface IF_NotifyProductChange
    {
        void NewZENDADORProduct(ZENDADORProductInfo connectedProduct);
    }
}
