// The app's constants live in Ixrolia.Helper (CacheKeys, HeaderKeys); RepeaterView imports this
// namespace, which holds nothing yet.
namespace Ixrolia.Constants
{
}
