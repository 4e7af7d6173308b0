using System.Windows.Forms;

/// <summary>
/// The window of the console's forms overlay: a borderless, top-most form over the game's window, which
/// GameConsole sets up and draws into.
/// </summary>
internal sealed class ConsoleForm : Form
{
}
