using Xunit;

// Windows Forms のモーダルダイアログと代替センサーを共有するため、テストは並列に実行しない。
[assembly: CollectionBehavior(DisableTestParallelization = true)]
