// Stand-in for SharpDevelop's conditions: <Condition name="Evaluator" ... action="Exclude|Disable"> around codons,
// decided by the condition evaluator of that name.
using System;
using System.Collections.Generic;

namespace ICSharpCode.Core
{
	public enum ConditionFailedAction
	{
		Nothing,
		Exclude,
		Disable
	}

	public interface ICondition
	{
		string Name { get; }
		ConditionFailedAction Action { get; set; }
		bool IsValid(object parameter);
	}

	public interface IConditionEvaluator
	{
		bool IsValid(object parameter, Condition condition);
	}

	public class Condition : ICondition
	{
		public Condition(string name, Properties properties)
		{
			Name = properties.Contains("name") ? properties["name"] : name;
			Properties = properties;
			ConditionFailedAction action;
			Action = Enum.TryParse(properties["action"], true, out action) ? action : ConditionFailedAction.Exclude;
		}

		/// <summary>The name of the evaluator.</summary>
		public string Name { get; private set; }
		public Properties Properties { get; private set; }
		public ConditionFailedAction Action { get; set; }

		public string this[string key]
		{
			get { return Properties[key]; }
		}

		public bool IsValid(object parameter)
		{
			IConditionEvaluator evaluator = AddInTree.FindConditionEvaluator(Name);
			if (evaluator == null)
				throw new AddInLoadException("Condition evaluator " + Name + " not found");
			return evaluator.IsValid(parameter, this);
		}

		/// <summary>The action of the first failing condition, or Nothing when all hold.</summary>
		public static ConditionFailedAction GetFailedAction(IEnumerable<ICondition> conditionList, object parameter)
		{
			// This stub returns the action of the first failing condition. SharpDevelop keeps
			// checking after a failed Disable and returns Exclude if any later condition excludes.
			// So here a Disable condition listed first hides a later Exclude.
			if (conditionList != null)
				foreach (ICondition condition in conditionList)
					if (!condition.IsValid(parameter))
						return condition.Action;
			return ConditionFailedAction.Nothing;
		}
	}

	/// <summary>"Compare": string="${...}" equals="..." [comparisonType="OrdinalIgnoreCase"], both sides parsed.</summary>
	public class CompareConditionEvaluator : IConditionEvaluator
	{
		public bool IsValid(object parameter, Condition condition)
		{
			StringComparison comparison;
			if (!Enum.TryParse(condition.Properties["comparisonType"], true, out comparison))
				comparison = StringComparison.InvariantCultureIgnoreCase;
			return string.Equals(StringParser.Parse(condition.Properties["string"]), StringParser.Parse(condition.Properties["equals"]), comparison);
		}
	}
}
