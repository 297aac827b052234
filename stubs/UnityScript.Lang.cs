// Stand-in for UnityScript's runtime namespace UnityScript.Lang: the 001 part imports it and calls
// nothing in it.
namespace UnityScript.Lang
{
	static class Extensions
	{
	}
}
