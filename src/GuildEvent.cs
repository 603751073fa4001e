/*
 * Guild event notifier type, built on the generic EventNotifier base.
 */
using UnityEngine;

public class GuildEvent : EventNotifier<GuildEvent> {}
