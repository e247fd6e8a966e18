/*
 * Seven members, numbered 0 to 6 in the order they are declared.
 */
namespace CoilSelectorAssembly.Messages
{
	public enum MicrofeedPublishedFeedType
	{
		ProtectProduct,
		PublishState,
		ConditionFeed,
		TemplateFeed,
		TaskContext,
		SplitMessage,
		ContextTask
	}
}
