/*
 * Receives a running stage's coin, goal and death events from GameRunner.
 */
namespace Hover {

    public interface IGameRunnerHandler {

        void GetCoin();

        void ReachGoal();

        void Die();
    }
}
