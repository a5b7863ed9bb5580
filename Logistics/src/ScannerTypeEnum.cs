namespace Logistics;

public enum ScannerTypeEnum
{
    Undefined = -1,
    Camera = 0, // default scanner if none set or no hardware scanner available    
    Hardware = 1, // if hardware scanner is supported and available
    Simulator = 9 // only for testing purposes     
}
