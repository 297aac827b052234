// Stand-in for UnityScript's runtime namespace UnityScript.Lang: the UnityScript part imports it and calls
// nothing in it.
namespace UnityScript.Lang
{
	static class Extensions
	{
	}
}
