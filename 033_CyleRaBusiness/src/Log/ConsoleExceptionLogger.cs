/*
 * Implements IExceptionLogger with empty method bodies; only the two setters are virtual, so
 * subclasses can override those but not LogException.
 */
using System;

namespace CyleRa.Business.Log;

public class ConsoleExceptionLogger : IExceptionLogger
{
    public virtual void SetCustomValue(string key, object obj)
    {
    }

    public virtual void SetUserIdentifier(string identifier)
    {
    }

    public void LogException(Exception ex, string className, string methodName, params (string key, string value)[] extras)
    {
    }
}
