namespace PrineVia.Core;

public class DisplayAlertDto
{
}
