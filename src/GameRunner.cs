/*
 * StartGame stores the stage, time limit and handler and resets the clock and flags; Run starts
 * the clock and Finish stops it. While the runner is started and not finished, Update adds frame
 * time and reports the time-up to the handler as a death, and OnCoin, OnGoal and OnCrash forward
 * to the handler; at other times they do nothing. Discard destroys the stage's object and the
 * runner's.
 */
using UnityEngine;

namespace Hover {

    /// <summary>
    /// Keeps a stage's clock; while the run goes, it passes the time up and the contacts that the
    /// physics reports to the handler.
    /// </summary>
    public class GameRunner : MonoBehaviour {

        Stage					m_stage;
        float					m_timeLimit;
        IGameRunnerHandler		m_handler;
        bool					m_finished;

        public bool started { get; private set; }

        public bool timedUp { get; private set; }

        public float timeElapsed { get; private set; }

        public float timeRemainings
        {
            // For example, a limit of 30 with 31.2 elapsed gives 0, not -1.2.
            get { return Mathf.Max(m_timeLimit - timeElapsed, 0f); }
        }

        public void StartGame(Stage stage, int variation, float timeLimit, IGameRunnerHandler handler)
        {
            m_stage = stage;
            m_timeLimit = timeLimit;
            m_handler = handler;
            m_finished = started = timedUp = false;
            timeElapsed = 0f;
        }

        public void Run()
        {
            started = true;
        }

        public void Finish()
        {
            m_finished = true;
        }

        public void Discard()
        {
            if(m_stage != null)
            {
                Destroy(m_stage.gameObject);
            }
            Destroy(gameObject);
        }

        public void OnCoin()
        {
            if(running) { m_handler.GetCoin(); }
        }

        public void OnGoal()
        {
            if(running) { m_handler.ReachGoal(); }
        }

        public void OnCrash()
        {
            if(running) { m_handler.Die(); }
        }

        bool running
        {
            get { return started && !m_finished; }
        }

        void Update()
        {
            if(running)
            {
                timeElapsed += Time.deltaTime;
                // Nothing here stops the clock at the limit, so Die is called again on each frame
                // until Finish.
                if(timeElapsed >= m_timeLimit)
                {
                    timedUp = true;
                    m_handler.Die();
                }
            }
        }
    }
}
