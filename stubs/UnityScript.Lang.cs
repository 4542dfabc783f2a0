// Stand-in for UnityScript's runtime library, which is not served here. The scripts import the
// namespace but use nothing from it, so that `Array` stays System.Array; compiled with each part.
namespace UnityScript.Lang
{
}
