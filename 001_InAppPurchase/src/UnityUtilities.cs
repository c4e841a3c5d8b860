using System;
using System.Collections.Generic;
using Seltalio.HTTP.SimpleJSON;
using UnityEngine;

namespace UnityUtilities
{
    /// <summary>
    /// Calls that do nothing on a missing object instead of failing.
    /// </summary>
    public static class SafeExtensions
    {
        public static void SafeSetActive(this GameObject go, bool active)
        {
            if (go)
                go.SetActive(active);
        }

        public static void SafeSetEnabled(this Behaviour behaviour, bool enabled)
        {
            if (behaviour)
                behaviour.enabled = enabled;
        }

        /// <summary>Calls the action when the object is pressed and let go (tapped).</summary>
        public static void SafeAddPressEvent(this UIEventListener listener, Action<GameObject> action)
        {
            if (listener)
                listener.onClick += go => action(go);
        }

        public static void SetSprite(this UISprite sprite, string spriteName)
        {
            if (sprite)
                sprite.spriteName = spriteName;
        }

        /// <summary>The reasons that a server reply gives in its "code_point_reasons" list, or null.</summary>
        public static IEnumerable<string> CustomCodePointReasons(this string response)
        {
            JSONNode reply = JSON.Parse(response);
            if (reply == null || reply["code_point_reasons"].IsNull)
                return null;
            List<string> reasons = new List<string>();
            for (int i = 0; i < reply["code_point_reasons"].Count; i++)
                reasons.Add(reply["code_point_reasons"][i]);
            return reasons;
        }
    }
}
