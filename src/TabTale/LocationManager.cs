// Stand-in for the SDK's ad location manager (in src/ because it dispatches the game's LocationResult): every ad is ready, and a shown ad closes on the next frame as watched.
using System.Collections;
using System.Collections.Generic;
using TabTale.Publishing;
using UnityEngine;

namespace TabTale
{
    public class LocationManager : ILocationManager
    {
        [Inject]
        public LocationClosedSignal closedSignal { get; set; }

        /// <summary>
        /// The locations shown so far, in order.
        /// </summary>
        public List<ApplicationLocation> Shown = new List<ApplicationLocation>();

        public bool IsReady(ApplicationLocation location)
        {
            return true;
        }

        public void Show(ApplicationLocation location)
        {
            Debug.Log("[LocationManager] showing " + location);
            Shown.Add(location);
            StandInRunner.Run(CloseNextFrame(location));
        }

        private IEnumerator CloseNextFrame(ApplicationLocation location)
        {
            yield return null;
            LocationResult result = new LocationResult();
            result.location = location;
            result.sourceAssigned = true;
            result.success = true;
            closedSignal.Dispatch(result);
        }
    }
}
