// Stand-in for Unity's UI module (UnityEngine.UI): GamePlayGUI.cs only has a using of it.
namespace UnityEngine.UI
{
}
