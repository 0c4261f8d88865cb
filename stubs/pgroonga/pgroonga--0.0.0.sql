-- Install script of the stand-in for the PGroonga extension, which no package registry here
-- serves. Nothing in this project calls a PGroonga function, so it creates no objects.
\echo Use "CREATE EXTENSION pgroonga" to load this file. \quit
