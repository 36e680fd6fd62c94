using System;

namespace CameraLensCalculator.Domain
{
	/// <summary>
	/// Carries the name of the newly chosen application scenario to event handlers.
	/// </summary>
	public class ApplicationScenarioChangedEventArgs : EventArgs
	{
		private string scenarioName;

		public ApplicationScenarioChangedEventArgs(string name)
		{
			this.scenarioName = name;
		}

		public string ScenarioName
		{
			get
			{
				return this.scenarioName;
			}
		}
	}
}
