/*
 * Runs resource loads one at a time: requests queue up, and Update passes each one to
 * ResourceManager, giving the loaded object to its callback. m_enableLoadQueue gates dequeuing.
 * LoadHab clears it for the load and sets it again afterwards. If it stays cleared, Update reopens
 * the gate once more than one second of frame time has built up. Requests normally go to the back,
 * or to the front when added with AddQueue_LoadHab_First.
 */
using System.Collections.Generic;
using UnityEngine;

public class QueueingLoadHab : MonoBehaviour
{
    private List<TLoadingQueueData> m_loadingQueue;
    public delegate void LoadComplateDelegate(Object obj);
	private class TLoadingQueueData
    {
        public int queueId;
        public eResourceType type;
        public string name;
        public LoadComplateDelegate loadComplateDelegate;
    }

    static QueueingLoadHab _instance = null;
	
	public static QueueingLoadHab GetInstance()
    {
        if (null == _instance)
        {
            GameObject go = new GameObject();
            // AddComponent runs Awake immediately, so the queue list exists before the instance is
            // returned.
            QueueingLoadHab loadHab = go.AddComponent< QueueingLoadHab >();
            _instance = loadHab;
        }
        return _instance;
    }

	void Awake()
    {
        m_loadingQueue = new List<TLoadingQueueData>();
    }

	void Destroy()
    {
        _instance = null;
        m_loadingQueue.Clear();
        m_loadingQueue = null;
    }

    public void Reset()
    {
        m_loadingQueue.Clear();
        m_enableLoadQueue = true;
    }

    public bool IsEmptyQueue()
    {
        return (m_loadingQueue.Count == 0);
    }

	public void AddQueue_LoadHab(eResourceType type, string name, LoadComplateDelegate del)
    {
        TLoadingQueueData queueData = new TLoadingQueueData();
        queueData.type = type;
        queueData.name = name;
        queueData.loadComplateDelegate = del;
        // Each request takes the next value of a counter that only grows, e.g. 0, 1, 2, and Reset
        // does not rewind it.
        queueData.queueId = m_queueId++;
        m_loadingQueue.Add(queueData);
    }

	public void AddQueue_LoadHab_First(eResourceType type, string name, LoadComplateDelegate del)
	{
		TLoadingQueueData queueData = new TLoadingQueueData();
		queueData.type = type;
		queueData.name = name;
		queueData.loadComplateDelegate = del;
		queueData.queueId = m_queueId++;
		// Inserted at index 0, so it is the next request loaded, ahead of everything already
		// waiting.
		m_loadingQueue.Insert(0, queueData);
	}

    void DeQueue_Loadhab()
    {
        if (m_loadingQueue.Count >0)
        {
			TLoadingQueueData queueData = m_loadingQueue[0];
			// The request leaves the queue before its load starts, so it is not picked up again on
			// a later frame.
			m_loadingQueue.RemoveAt(0) ;
                        
            if (queueData != null)
            {
                m_enableLoadQueue = false;
                LoadHab(queueData);
            }
        }
    }
    
    void LoadHab (TLoadingQueueData queue)
    {
        Object newObj = ResourceManager.GetInstance().LoadHab< GameObject >(queue.type, queue.name); 
        m_enableLoadQueue = true;
        // The gate reopens before the callback runs, so the next request can start on the
        // following frame.
        queue.loadComplateDelegate(newObj);
    }

    bool m_enableLoadQueue = true;
    float m_deltaTime;
    int m_queueId = 0;
    
    void Update()
    {
		if (m_enableLoadQueue == false)
        {
			// Time is counted only while the gate is closed; m_deltaTime is zeroed after each
			// dequeue that returns.
			m_deltaTime += Time.deltaTime;

            if (m_deltaTime > 1.0f)
            {
                m_enableLoadQueue = true;
            }
        }
        else
        {
			if (m_loadingQueue.Count == 0)
			{
				return;
			}

			DeQueue_Loadhab();
			m_deltaTime = 0;
        }
	}
}
