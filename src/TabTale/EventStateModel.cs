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
            // Null when no item has this id; with duplicate ids, the first match wins.
            EventStateData eventState = _sharedStateItems.FirstOrDefault(ev => ev.id == eventId);
            return eventState;
        }

        public List<EventStateData> GetUnConcludedEvents()
        {
            List<EventStateData> events = _sharedStateItems.Where(ev => !ev.isConcluded).ToList();
            return events;
        }

        public bool IsConcluded(string eventId)
        {
            EventStateData eventState = _sharedStateItems.FirstOrDefault(ev => ev.id == eventId);
            // An id with no saved state counts as concluded, so an unknown event never reads as
            // running.
            return (eventState == null ? true : eventState.isConcluded);
        }
    }
}
