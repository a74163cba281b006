namespace Ixrolia.Entities
{
    /// <summary>
    /// The product a site is served by.
    /// </summary>
    public enum ApplicationType
    {
        Velledor,
        Apsis
    }

    /// <summary>
    /// How the user is attached to a site's profile.
    /// </summary>
    public enum UserProfileType
    {
        All,
        Owner,
        Tenant
    }

    /// <summary>
    /// Whether a site membership is in force, waits for the management's approval, or has ended.
    /// </summary>
    public enum State
    {
        All,
        Active,
        Pending,
        Passive
    }
}
