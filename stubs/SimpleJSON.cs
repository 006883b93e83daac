// Stand-in for the SimpleJSON library, which no registry serves: GamePlayGUI.cs only has a using of
// it and calls nothing, so it is the empty namespace.
namespace SimpleJSON
{
}
