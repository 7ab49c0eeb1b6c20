// Sets each log's version to 3; each using block disposes it on exit.
using (var errorLog = new ErrorLog())
{
  errorLog.SetVersion(3);
}
using (var operationLog = new OperationLog())
{
  operationLog.SetVersion(3);
}
System.Console.WriteLine("Both logs were versioned and disposed.");
