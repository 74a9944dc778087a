/*
 * Deals out the integers 0 to count-1 in shuffled order, each exactly once. GetValue hands them
 * out front first until Randomize deals a fresh shuffle.
 */
using System.Collections.Generic;
using UnityEngine;

public class IndexRandom
{
    private int m_count;
    private List<int> m_list = new List<int>();

    public IndexRandom(int count)
    {
        m_count = count;
        Randomize();
    }

    private IndexRandom()
    {
    }

    public void Randomize()
    {
        List<int> list = new List<int>();
        for (int i = 0; i < m_count; i++)
        {
            list.Add(i);
        }
        m_list.Clear();
        for (int j = 0; j < m_count; j++)
        {
            // Unity's integer Random.Range excludes the maximum, so the pick always lands inside
            // the shrinking pool. Removing the pick prevents repeats; with count 3 a deal might be
            // 2, 0, 1.
            int index = Random.Range(0, list.Count);
            m_list.Add(list[index]);
            list.RemoveAt(index);
        }
    }

    public int GetValue()
    {
        if (0 == m_list.Count)
        {
            // -1 means the deal is used up. With a count of 0 it is returned at once.
            return -1;
        }
        int num = m_list[0];
        m_list.RemoveAt(0);
        return num;
    }
}
