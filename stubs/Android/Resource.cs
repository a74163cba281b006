// Stands in for Android.Resource (Mono.Android): the platform's resource ids the app names.
namespace Android
{
    public static class Resource
    {
        public static class Id
        {
            public const int Content = 16908290;
        }
    }
}
