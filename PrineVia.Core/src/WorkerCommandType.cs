/*
 * Worker commands numbered 0 to 8 in order; None is the default.
 */
namespace PrineVia.Core;
public enum WorkerCommandType
{
    None,
    Continue,
    StopWorkerCommand, StartWorkerCommand,
    DeployCommand,
    ReloadSchedulerCommand, RunSchedulerCommand,
    RestartWatchlistCommand,
    RestartServiceCommand
}
