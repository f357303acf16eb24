/*
 * Reward schemes: advent, consecutive, non-consecutive, random and mystery box.
 */
using System;

namespace TabTale
{
	public enum RewardType {
		Advent,
		Consecutive,
		NonConsecutive,
		Random,
		MysteryBox,
	}
}
