using System.Collections;
using JsonFx.Json;
using UnityEngine;
using Facebook;
using Hashtable = System.Collections.Hashtable;

namespace Seltalio.Plugins.Facebook
{
}
