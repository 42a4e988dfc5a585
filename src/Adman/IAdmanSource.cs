/*
 * A source takes a request and reports the outcome through failure or success events.
 */
using UnityEngine;

namespace Adman
{
	public interface IAdmanSource
	{
		event OnErrorDelegate OnFail;
		event OnSuccessDelegate OnSuccess;
		void Request(AdmanId id, UserId userId, string preview);
	}
}
