// Stand-in for Firebase (namespace Firebase): FirebaseApp.CheckAndFixDependenciesAsync and DependencyStatus.
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
    public enum DependencyStatus
    {
        Available,
        UnavailableOther
    }

    public sealed class FirebaseApp
    {
        private FirebaseApp()
        {
        }

        /// <summary>
        /// Nothing is missing here, so the check answers Available.
        /// </summary>
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync()
        {
            DependencyStatus status = DependencyStatus.Available;
            Debug.Log("[Firebase] CheckAndFixDependencies " + status);
            return Task.FromResult(status);
        }
    }
}
