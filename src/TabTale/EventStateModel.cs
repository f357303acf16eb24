/*
 * Queries the event state records held in the inherited _sharedStateItems collection, finding one
 * by id or filtering on the isConcluded flag.
 */
using System.Collections.Generic;
using System.Linq;

namespace TabTale
{
    public class EventStateModel : SharedStateModel<EventStateData>
    {

        public EventStateModel()
        {
        }

        public EventStateData GetEvent(string eventId)
        {
            // Returns null when no record has this id; with duplicate ids the first match wins.
            return _sharedStateItems.FirstOrDefault(ev => ev.id == eventId);
        }

        public List<EventStateData> GetUnConcludedEvents()
        {
            return _sharedStateItems.Where(ev => !ev.isConcluded).ToList();
        }

        public bool IsConcluded(string eventId)
        {
            EventStateData eventState = _sharedStateItems.FirstOrDefault(ev => ev.id == eventId);
            // An id with no stored record counts as concluded.
            return (eventState == null ? true : eventState.isConcluded);
        }
    }
}
