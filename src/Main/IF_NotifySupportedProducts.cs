/*
 * Declares NewSupportedProducts, a parameterless callback for implementers.
 */
namespace Main {
  interface IF_NotifySupportedProducts {
    void NewSupportedProducts();
  }
}
