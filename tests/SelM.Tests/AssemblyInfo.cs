using Xunit;

//窗体测试共用一个 WinForms 消息队列与对话框应答定时器，不能并行
[assembly: CollectionBehavior(DisableTestParallelization = true)]
