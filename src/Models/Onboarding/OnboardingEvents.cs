/*
 * Onboarding event names as string constants in three groups: dialog actions, project generation,
 * and the save, learn-more and share prompts. Each value is made by nameof, so it equals its
 * identifier.
 */
namespace UPSClient_PCL.src.Models.Onboarding
{
    public static class OnboardingEvents
    {
        /// <summary>
        /// Because of nameof, renaming any constant here also changes its string value, so code or
        /// stored data that matches the old text no longer matches.
        /// </summary>
        public const string Begin = nameof(Begin);
        public const string OpenDialog = nameof(OpenDialog);
        public const string ClickOpenExistingProject = nameof(ClickOpenExistingProject);
        public const string ClickCreateNewProject = nameof(ClickCreateNewProject);
        public const string ClickCreateWithErixAi = nameof(ClickCreateWithErixAi);
        public const string ClickCreateBlankProject = nameof(ClickCreateBlankProject);
        public const string ClickCreateFromTemplate = nameof(ClickCreateFromTemplate);
        public const string ClickSkip = nameof(ClickSkip);
        public const string DismissDialog = nameof(DismissDialog);
        public const string DismissMessage = nameof(DismissMessage);
        public const string SkipWelcomeToProjectPlan365 = nameof(SkipWelcomeToProjectPlan365);

        /// <summary>
        /// Generation events are plain strings like the others; for example, ClickRegenerateProject
        /// has the value "ClickRegenerateProject".
        /// </summary>
        public const string ClickGenerateProject = nameof(ClickGenerateProject);
        public const string ClickRegenerateProject = nameof(ClickRegenerateProject);
        public const string AcceptProjectFromErix = nameof(AcceptProjectFromErix);
        public const string CreateBlankProject = nameof(CreateBlankProject);
        
        public const string ClickSaveNow = nameof(ClickSaveNow);
        public const string ClickLearnMore = nameof(ClickLearnMore);
        public const string ClickShareNow = nameof(ClickShareNow);
    }
}
