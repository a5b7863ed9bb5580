namespace PrineVia.Core;

public enum MessageOriginEnum
{

    External = 0,
    
    Scheduler = 1,

    Sap = 2,

    /// <summary>
    /// Tests from backend-config console
    /// </summary>
    TestConsole = 3,
    
    Mobile = 4
}
