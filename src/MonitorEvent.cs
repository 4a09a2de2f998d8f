/*
 * Base for event monitors, which read the shared game data and return an integer event code.
 */
using UnityEngine;

public abstract class MonitorEvent {
	protected GameTemporaryData Data;

	public abstract int EventValue();
}
