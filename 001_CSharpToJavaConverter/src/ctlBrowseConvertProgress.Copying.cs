// The names SystemReferencer uses for the progress members of this pane while it copies the files
// of a project; each member calls the existing one.
internal partial class ctlBrowseConvertProgress
{
	internal void updateProgressBar3(int totalCount) { InitializeProgressBar(totalCount); }
	internal void updateMessage3(string text) { SetPassLabelText(text); }
	internal void updateMessage4(string text, int progress) { UpdateProgress(text, progress); }
	internal void closeProgressBar3() { HideProgressBar(); }
}
