/*
 * Gives wizard steps fixed integer codes: None is 0, the other steps use codes from 1 to 36, and
 * every member from 10_000 upward is a Finish step.
 */
namespace PrineVia.Core;
public enum WizardSteps
{
    None = 0,
    /*
     * OnBoarding
     */
    WelcomeOnBoarding = 1,
    CollectMobileNumber = 2,
    CollectEmail = 3,
    CollectFirstLastName = 4,
    CollectBirthdate = 5,
    CollectCountryOfResidence = 6,
    CollectCountryOfOrigin = 7,
    CollectNonUS = 8,
    CollectNikName = 9,
    AcceptAGB = 10,
    CollectPassword = 11,
    Accept2FA = 12,
    CollectIDCardFront = 13,
    CollectMoreCountryOfOrigin = 14,
    CollectIDCardBack = 15,
    IdentityInfo = 16,
    CollectProofOfAddress = 17,
    /// <summary>
    /// Code 18 is unused; the numbering jumps from 17 to 19.
    /// </summary>
    CollectSelfie = 19,
    CollectAddress = 20,
    CollectSubscription = 21,
    /// <summary>
    /// Codes 22 to 34 are unused before these two steps.
    /// </summary>
    UpgradeFromTrial = 35,
    AcceptAGBLight = 36,
    FinishOnBoarding = 10_000,
    
    /*
     * Upgrade Wallet
     */
    FinishUpgrade = 10_001,
    /*
     * Change Mobile number
     */
    FinishChangeMobileNumber = 10_005,
    /*
     *  Change Email
     */
    FinishChangeEmail = 10_006,
    
    FinishDemoOnBoarding = 10_011,

    FinishUpdate = 10015
}
