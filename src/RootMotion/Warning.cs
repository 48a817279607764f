/*
 * Logs only the first warning, either through a supplied delegate or Debug.LogWarning. The shared
 * public logged flag then blocks later calls, and outside play mode nothing logs unless
 * logInEditMode is set.
 */
using UnityEngine;

namespace RootMotion {
	// Handling warnings
	public static class Warning {

		public delegate void Logger(string message);

		public static bool logged;

		public static void Log(string message, Logger logger, bool logInEditMode = false) {
			if (!logInEditMode && !Application.isPlaying) return;
			if (logged) return;
			if (logger != null) logger(message);
			logged = true;
		}

		public static void Log(string message, Transform context, bool logInEditMode = false) {
			if (!logInEditMode && !Application.isPlaying) return;
			if (logged) return;
			Debug.LogWarning(message, context);
			logged = true;
		}
	}
}
