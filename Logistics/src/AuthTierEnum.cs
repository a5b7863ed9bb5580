namespace Logistics;

public enum AuthTierEnum
{
    Unspecified = 0,

    // no authentication
    Unregistered = 100,

    // user has registered account
    Registered = 200,

    // ... that has been email verified
    Verified = 210,

    // tenant gender known & subscription assigned. 
    // IMPORTANT: everything below operates on the tenant level and must be subscribed!
    SubscriptionAssigned = 300,

    // suspended
    Locked = 900,

    // deleted or pending deletion
    Deleted = 910,
}
