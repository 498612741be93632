/*
 * Three item states numbered from one, so the default zero names none.
 */
using UnityEngine;

public enum ItemStatus
{
    active = 1,
    locking = 2,
    unactive = 3
}
