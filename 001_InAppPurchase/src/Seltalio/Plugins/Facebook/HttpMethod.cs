/*
 * Enumerates the HTTP verbs GET, POST and DELETE as enum values.
 */
using UnityEngine;

namespace Seltalio.Plugins.Facebook
{
	public enum HttpMethod
	{
		GET,
		POST,
		DELETE,
	}
}
