/*
 * Declares an empty class that holds no data and no behaviour yet.
 */
using UnityEngine;

public class ActivityData
{
}
