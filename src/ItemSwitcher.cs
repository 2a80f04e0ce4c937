/*
 * Extension method that swaps two elements of any list in place by index.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public static class ItemSwitcher
{
    public static void Switch<T>(this IList<T> array, int index1, int index2) {
        var temp = array[index1];
        array[index1] = array[index2];
        array[index2] = temp;
    }
}
