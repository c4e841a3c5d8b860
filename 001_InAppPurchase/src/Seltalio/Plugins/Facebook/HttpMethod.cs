using UnityEngine;
using Facebook;

namespace Seltalio.Plugins.Facebook
{
	public enum HttpMethod
	{
		GET,
		POST,
		DELETE,
	}
}
