/*
 * Product info callback: a success flag plus an array of results.
 */
using UnityEngine;

namespace InAppPurchase {
	public delegate void ProductInfoRequestDelegate(bool success, ProductRequestResultInfo[] productInfo);
}
