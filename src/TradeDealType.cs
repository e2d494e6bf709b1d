/*
 * Serializable deal direction where Buying is 635 and Selling is 636.
 */
using System;

[Serializable]
public enum TradeDealType {Buying = 635, Selling}
