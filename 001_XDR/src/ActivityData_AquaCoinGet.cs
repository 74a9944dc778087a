/*
 * ActivityData subclass that adds only a long money amount.
 */
using UnityEngine;

public class ActivityData_AquaCoinGet : ActivityData
{
	public long 			money;
}
