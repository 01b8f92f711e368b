/*
 * Fires random economic events on random calendar dates. The constructor schedules the first date.
 * Once State.Date passes it, Update draws an event type, applies the event's new value, reports
 * the event to the game state and schedules the next date. Event types stay sorted by Probability
 * so that ChooseEventType can scan them in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Trade
{
    // Raises random economic events from time to time
    public class EventManager
    {
        GameState State;
        GameProperties Props;

        // Number of days between global economic events.

        double MinDaysBetweenEvents;
        double MaxDaysBetweenEvents;

        List<TradeEventType> EventTypes;

        DateTime NextEventTime;

        public EventManager(GameState state, GameProperties props, double minDaysBetweenEvents, double maxDaysBetweenEvents)
        {
            State = state;
            Props = props;
            MinDaysBetweenEvents = minDaysBetweenEvents;
            MaxDaysBetweenEvents = maxDaysBetweenEvents;
            EventTypes = new List<TradeEventType>();

            NextEventTime = GetNextEventTime();
        }

        DateTime GetNextEventTime()
        {

            Random r = new Random();
            double percent = r.NextDouble();

            // The date is drawn uniformly between the two bounds: with min 10, max 30 and percent
            // 0.25, the next event falls 15 days after the current date.
            return State.Date.AddDays(MinDaysBetweenEvents + (MaxDaysBetweenEvents - MinDaysBetweenEvents) * percent);
        }

        public void Update(double daysPassed)
        {
            // daysPassed is ignored. If no event type is drawn, the event stays due and is tried
            // again on the next Update.
            if(State.Date > NextEventTime)
            {
                TradeEventType randomProp = ChooseEventType();

                if (randomProp != null)
                {
                    TradeEvent e = new TradeEvent(randomProp);
                    ExecuteEvent(e);
                    State.EventOccurred(e);
                    NextEventTime = GetNextEventTime();
                }
            }
        }

        void ExecuteEvent(TradeEvent t)
        {
            t.Type.Value.Set(t.NewValue);
        }


        TradeEventType ChooseEventType()
        {
            Random r = new Random();
            double percent = r.NextDouble();


            // The list is ascending, so the first entry whose Probability exceeds the draw wins.
            // With 0.2 and 0.5 in the list, a draw of 0.3 picks the 0.5 entry, and a draw above
            // every Probability returns null.
            for (int i = 0; i < EventTypes.Count; i++)
            {
                if (EventTypes[i].Probability > percent)
                    return EventTypes[i];
            }

            return null;
        }

        public void AddEventType(TradeEventType t)
        {
            for (int i = 0; i < EventTypes.Count; i++)
            {
                // The new type goes before the first strictly larger Probability and after any
                // equal ones, which keeps the list ascending.
                if (EventTypes[i].Probability > t.Probability)
                {
                    EventTypes.Insert(i, t);
                    return;
                }
            }

            EventTypes.Add(t);
        }
    }
}
