/*
 * Failure callbacks carry a message string; success callbacks carry an AdmanData result.
 */
namespace Adman {
	
	public delegate void OnErrorDelegate(string msg);

	public delegate void OnSuccessDelegate(AdmanData data);
}
