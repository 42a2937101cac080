/*
 * Holds a fixed menu ID and command string, read back through getters.
 */
namespace Main
{
internal class MenuRequest
{
 int menuID;
 string command;

 public MenuRequest(int menuID, string command)
  {
  this.menuID = menuID;
  this.command = command;
  }

 public int getMenuID() { return menuID; }
 public string getCommand() { return command; }
}
}
