/*
 * Seven single-letter values, implicitly numbered 0 (Y) through 6 (N).
 */
namespace PrineVia.Standalone;
public enum PrintAfterSave
{
    Y,E,F,P,X,W,N
}
