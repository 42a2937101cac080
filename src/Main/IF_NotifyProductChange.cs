/*
 * Declares a callback that hands its implementer an ASLProductInfo.
 */
using GarviTec;
namespace Main {
  interface IF_NotifyProductChange {
    void NewASLProduct(ASLProductInfo connectedProduct);
  }
}
