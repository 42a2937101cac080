using Main.Properties;
namespace Main
{
  class SideMenu : IF_UIUpdate
  {
    /// <summary>
    /// Schedules ui_Update through InvokeLater with MainForm, and only when the connected product
    /// differs from the one last drawn.
    /// </summary>
    public void UpdateProduct(){
      ASLProductInfo productInfo = ASLProductInfo.GetCurrentConnectedProduct();
      if (!sideMenuCurrentProduct.IsEqual(productInfo)){
        new InvokeLater(Main.AntiTerm.MainForm, this);
      }
    }
    public void ui_Update()
    {
      ASLProductInfo productInfo = ASLProductInfo.GetCurrentConnectedProduct();
      // Only a changed product ID redraws. Returning here also leaves sideMenuCurrentProduct as it
      // was.
      if (sideMenuCurrentProduct.GetProductID() == productInfo.GetProductID()) return;
      // The ProductID is not the same as the last time.
      string strPID = "AntiTermPro"; // default
      int intPID = productInfo.GetASLConfig().GetProductID();
      // ID 0 means the product is unknown. It keeps the "AntiTermPro" label and, below, the
      // AntiTerm picture.
      if (intPID != 0)
      {
        strPID = ASLConfig.ProductIDToString(intPID);
      }
      Main.AntiTerm.MainForm.sideMenu_Label_productID.Text = strPID;

      if (strPID.Length > 11)
      {  // For long product names, make sure they fit in the available label space
        Main.AntiTerm.MainForm.sideMenu_Label_productID.Font = DisplayScale.GetFont(7);
      }
      else
      {
        Main.AntiTerm.MainForm.sideMenu_Label_productID.Font = DisplayScale.GetFont(6);
      }

      switch (intPID)
      {
        case 0: // AntiTerm (Do not know the product)
          Main.AntiTerm.MainForm.sideMenu_PictureBox_Product.Image = Resources.AntiTerm_Product;
          break;

        case 16: // ElsaLix
          Main.AntiTerm.MainForm.sideMenu_PictureBox_Product.Image = Resources.ElsaLix_Product;
          break;

        case 17: // ElsaLixPrg
          Main.AntiTerm.MainForm.sideMenu_PictureBox_Product.Image = Resources.ElsaLixPrg_Product;
          break;

        case 22:  // ElsaLixProgPro == ElsaLixProgAdvanced
          Main.AntiTerm.MainForm.sideMenu_PictureBox_Product.Image = Resources.ElsaLixProgPro_Product;
          break;

        default: // Default picture for all other products.
          Main.AntiTerm.MainForm.sideMenu_PictureBox_Product.Image = Resources.ElsaLixPro_Product;
          break;
      }
      // This is recorded after the label and picture are set, so the next compare is against what
      // is shown.
      sideMenuCurrentProduct.Set(productInfo);
    }

    private ASLProductInfo sideMenuCurrentProduct = new ASLProductInfo();

  } /* class*/
} /*namespace */
/* end of file */
