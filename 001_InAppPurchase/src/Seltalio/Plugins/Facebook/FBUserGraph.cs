using System.Collections;
using UnityEngine;
using Hashtable = System.Collections.Hashtable;

namespace Seltalio.Plugins.Facebook
{
}
