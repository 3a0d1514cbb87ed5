/*
 * Lets an implementing type report a Type through its single method.
 */
using System;

public interface IRegisteredComponent
{
    Type GetRegisteredComponentBaseClassType();
}
