/*
 * Wizard kinds; Undefined is -1, so the default value 0 names no member.
 */
namespace PrineVia.Core;
public enum Wizards {
    Undefined = -1,
    OnBoarding = 1,
    Upgrade = 2,
    ChangeMobileNumber = 6,
    ChangeEmail = 7,
}
