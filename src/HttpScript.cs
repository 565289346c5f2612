/*
 * Sends the rewards task's click as a blocking form POST to MarketingScript.MarketAPI. The body
 * carries the device id, this game's bundle id, the rewards app's bundle id and the SKU name.
 */
using UnityEngine;
using System;
using System.IO;
using System.Net;
using System.Text;

public class HttpScript : MonoBehaviour
{
	public static HttpScript Instance;

	void Awake()
	{
		Instance = this;
	}

	// Posts the rewards task's click to MarketAPI; a failure is only logged.
	public void PostMarketingClick()
	{
		string data = "deviceId=" + MarketingScript.GetDeviceID() + "&bundleId=" + PlayerManagment.BundleId
			+ "&marketAppBundleId=" + MarketingScript.MarketAppBundleID + "&skuName=" + MarketingScript.MarketSkuName;
		try
		{
			HttpWebRequest req = WebRequest.Create (MarketingScript.MarketAPI) as HttpWebRequest;
			req.Method = "POST";
			req.ContentType = "application/x-www-form-urlencoded";
			byte[] body = Encoding.UTF8.GetBytes (data);
			using (Stream stream = req.GetRequestStream ())
			{
				stream.Write (body, 0, body.Length);
			}
			// GetResponse throws WebException for error statuses such as 404, so only successful
			// replies reach this log and the rest end in the catch.
			using (HttpWebResponse resp = req.GetResponse() as HttpWebResponse)
			{
				Debug.Log("Marketing click posted: " + resp.StatusCode);
			}
		}
		catch (Exception e)
		{
			Debug.Log("Marketing click failed: " + e.Message);
		}
	}
}
