using UnityEngine;

namespace InAppPurchase
{
	/// <summary>
	/// DidNotValidate is zero, so an unassigned result never reads as Ok; only Ok means validation
	/// passed.
	/// </summary>
	public enum ValidationResult {
		/// <summary>
		/// Validation was skipped (see validation mode setting).
		/// </summary>
		DidNotValidate,
		/// <summary>
		/// Validation success.
		/// </summary>
		Ok,
		/// <summary>
		/// Validation failed.
		/// </summary>
		FailedValidation,
		/// <summary>
		/// Server could not be reached to perform validation
		/// </summary>
		ServerUnreachable,
		/// <summary>
		/// Server got error while performing validation.
		/// </summary>
		ServerError,
		/// <summary>
		/// Invalid server response.
		/// </summary>
		InvalidServerResponse
	}
}
