/*
 * Gets the device position once from Unity's location service and turns it into an address string
 * through a reverse-geocoding web request. StartLocation starts the service with a 10-second
 * window. Update must be called every frame: it first polls the pending web request, then checks
 * the service status. Once the service is running, Update stores the fix, requests the address and
 * stops the service. convertData reads the JSON reply into the static address field, and
 * GetNetWorkAddress only logs each interface's hardware address.
 */
using System;
using System.Net.NetworkInformation;
using UnityEngine;

namespace MelveLor
{
    public class Location
    {
        public static LocationInfo currentLocation;
        /// <summary>
        /// Stays "0" until a geocode reply passes the checks in convertData.
        /// </summary>
        public static string address = "0";
        /// <summary>
        /// Seconds left for the service to leave the Initializing state before waiting stops.
        /// </summary>
        float startTimeLocation = 0;
        Boolean isStart = false;
        WWW www;
        float startTimeWWW = 0;
        int tick = 0;

        public Location()
        {

        }

        public void StartLocation()
        {
            // When the user has disabled location, isStart stays false and nothing is started.
            if (!Input.location.isEnabledByUser)
                return;

            // Start service before querying location
            Input.location.Start(1f, 1f);
            startTimeLocation = 10;
            isStart = true;
        }

        public void Update()
        {
            if (www != null)
            {
                if (www.isDone)
                {
                    convertData(www.text);
                    www = null;
                }
                // The request is cancelled and dropped after about 10 seconds of frames; a response
                // that finishes later is never parsed.
                else if (startTimeWWW < 0)
                {
                    www.Dispose();
                    www = null;
                }
                else
                    startTimeWWW -= Time.deltaTime;
            }
            // While the service is still initializing inside the window, Update returns here and
            // skips the status branches. The web request above has already been polled by this
            // point, so the early return does not stall it.
            if (isStart)
            {
                startTimeLocation -= Time.deltaTime;
                if (startTimeLocation < 0)
                {
                    Out.Log("Location Time Out");
                    isStart = false;
                }
                else if (Input.location.status == LocationServiceStatus.Initializing)
                {
                    return;
                }
            }

            if (Input.location.status == LocationServiceStatus.Failed)
            {
                Out.Log("Unable to determine device location");
            }
            else if (Input.location.status == LocationServiceStatus.Running)
            {
                Out.Log("location Running");
                // A running service's fix is read and geocoded once, then the service is stopped.
                currentLocation = Input.location.lastData;
                // Limits the detailed fix log to every 60th pass through this branch.
                tick = (tick + 1) % 60;
                if (tick == 0)
                {
                    Out.Log("LOCATION: " + Input.location.lastData.latitude + " - " + Input.location.lastData.longitude + " - " + Input.location.lastData.altitude + " - "
                        + Input.location.lastData.horizontalAccuracy + " - " + Input.location.lastData.timestamp);
                }

                // A latitude or longitude of exactly 0 counts as no fix, and no address is
                // requested.
                if (Input.location.lastData.latitude != 0 && Input.location.lastData.longitude != 0)
                    GetAddress(currentLocation.latitude, currentLocation.longitude);

                // Stop service if there is no need to query location updates continuously
                Input.location.Stop();
            }
        }

        public void GetAddress(float lat1, float lon1)
        {
            String url = "http://maps.googleapis.com/maps/api/geocode/json?latlng=";
            // Invariant culture keeps the decimal point as "." in the query whatever the device
            // locale, for example "10.5" rather than "10,5".
            url += lat1.ToString(System.Globalization.CultureInfo.InvariantCulture) + "," + lon1.ToString(System.Globalization.CultureInfo.InvariantCulture) + "&sensor=false";
            Out.Log("getAddress " + url);
            // A new request replaces any pending one and restarts the 10-second timeout.
            if (www != null)
                www.Dispose();
            www = new WWW(url);
            startTimeWWW = 10;
        }

        public void convertData(String data)
        {
            // Reads the reply by member position, not by key: list[0] holds the results array and
            // list[1] the status, which must contain "OK".
            JSONObject j = new JSONObject(data);
            if (j != null && j.list.Count > 1)
            {
                if (j.list[1].ToString().Contains("OK"))
                {
                    if (j.list[0].Count > 0)
                    {
                        if (j.list[0].list[0].Count > 1)
                        {
                            address = j.list[0].list[0][1].ToString();
                            // The JSON string form keeps its quotes, so the first and last
                            // characters are cut off. For example "\"Main St\"" becomes Main St.
                            address = address.Substring(1, address.Length - 2);
                        }
                    }
                }
            }
        }

        public void GetNetWorkAddress()
        {
            // The addresses are only logged, nothing is stored.
            NetworkInterface[] nic = NetworkInterface.GetAllNetworkInterfaces();
            for (int i = 0; i < nic.Length; i++)
            {
                PhysicalAddress ads = nic[i].GetPhysicalAddress();
                Out.Log("nif " + i + ": " + ads.ToString());

            }
        }
    }
}
