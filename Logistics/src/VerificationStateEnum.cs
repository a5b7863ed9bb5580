/*
 * Combinable bit flags recording which kinds of verification apply.
 */
namespace Logistics;

[Flags]
public enum VerificationStateEnum
{
	None = 0,
	PhoneVerified = 1 << 0,
	EmailVerified = 1 << 1,
	/// <summary>
	/// Composite of the phone and email bits, so test it with HasFlag rather than equality when
	/// other bits may be set.
	/// </summary>
	FullyElectronicVerified = PhoneVerified | EmailVerified,
	PostalVerified = 1 << 2,
	PassportVerified = 1 << 3,
	HumanVerifed = 1 << 4,
}
