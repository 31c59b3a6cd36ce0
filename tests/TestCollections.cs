// 試験は Android ホストの代役・MAUI のアプリ・サーバーの代役をプロセスで共有するため、並行させない。
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
