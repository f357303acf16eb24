/*
 * Exposes the bundle version as a static read-only string.
 */
using UnityEngine;

public static class TallenorCurrentBundleVersion {
	public static readonly string version = "1.0.2";
}
